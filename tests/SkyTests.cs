// The sky stage: step 22 of a run leads into it; its side walls (LateralV2), side objects (LateralV3) and lightning (Clouds).
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SkyTests
{
    static InstanciateAsteroid Spawner => GameObject.FindWithTag("Instantiate").GetComponent<InstanciateAsteroid>();
    static GameObject[] SideObjects => GameObject.FindGameObjectsWithTag("AsteroidLateralV3");
    static GameObject Bolt => EngineLoop.AllObjects.FirstOrDefault(g => g.activeInHierarchy && g.GetComponent<Lightning>() != null);

    [Fact]
    public void Step22LeadsIntoTheSkyWhereSideWallsComeAndGoAndLightningStrikes()
    {
        TimeGestion.timeForShield = float.MaxValue;
        TextWriter stderr = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try
        {
            Host host = Game.Start(Game.Data());
            host.Command("click ButtonPlay");
            ShieldGestion.SetShield(); // no hit ends the run
            Story story = GameObject.Find("Story").GetComponent<Story>();
            Game.Until(host, () => story.maxLevelCall > 0, 5, 0.1f);
            story.maxLevelCall = 22; // the ramp's next draw forces step 22, which arms the move into the sky

            Game.Until(host, () => story._sky.transform.parent.gameObject.activeSelf, 90);
            Assert.True(story.isLevelSky);
            Assert.NotNull(GameObject.Find("SKY"));
            Assert.Equal(0, story.levelSky);
            story.levelSky = 4; // level 5 lets the skybox's gradient scroll
            Game.Until(host, () => story.levelSky == 5, 10, 0.1f);
            story.levelSky = 7; // so the next sky level is 8: side walls and super speed with lightning
            Game.Until(host, () => story.levelSky == 8, 40);
            float offset = RenderSettings.skybox.GetTextureOffset("_Gradient_Color").x;
            host.Wait(0.5f);
            Assert.NotEqual(offset, RenderSettings.skybox.GetTextureOffset("_Gradient_Color").x); // the skybox fading in scrolls
            GameObject wall = Spawner.GetAsteroidL(0);
            Assert.True(wall.activeInHierarchy && wall.transform.position.z > 8000);
            story.levelSky = 11; // the next, 12, has no side walls

            GameObject bolt = null;
            Game.Until(host, () => (bolt = Bolt) != null, 5, 0.1f);
            Game.Until(host, () => bolt == null, 5, 0.1f); // it removes itself after its lifeTime (game time, slowed in super speed)

            // The walls come in to their place beside the ship and stay (StopMoveAsteroidLv2).
            Game.Until(host, () => wall.transform.position.z == 0, 15);
            Assert.True(story.lateralIsEnable);
            Assert.NotEmpty(SideObjects);
            Game.Until(host, () => Spawner.CheickPresentASteroid() > 0, 10);
            Asteroid[] far = Spawner.GetContainAsteroid().GetComponentsInChildren<Asteroid>().Where(a => a.transform.position.z > 2000).ToArray();
            Assert.NotEmpty(far);
            float[] z = far.Select(a => a.transform.position.z).ToArray();
            host.Wait(0.5f);
            Assert.Equal(0f, wall.transform.position.z);
            for (int i = 0; i < far.Length; i++) Assert.True(far[i] == null || far[i].transform.position.z < z[i] - 300);

            // Level 12 sends them out behind the ship and hides them (StopMoveGetOutAsteroidLv2).
            Game.Until(host, () => story.levelSky == 12, 40);
            Game.Until(host, () => !wall.activeSelf, 15);
            Assert.False(story.lateralIsEnable);
            Assert.True(wall.transform.position.z < -10000);
            host.Wait(2);
            Assert.Empty(SideObjects);

            // Level 13 brings them back; paused, nothing more is sent; the menu removes the side objects.
            story.levelSky = 12;
            Game.Until(host, () => story.levelSky == 13 && SideObjects.Length > 0, 40);
            Assert.True(wall.activeInHierarchy);
            // A silent passage leaves the side objects' colour finite.
            GameObject.FindWithTag("Music").GetComponent<Music>().SetFilteredSample(new float[1 << 20], 61);
            host.Wait(0.1f);
            Assert.True(float.IsFinite(GameObject.FindWithTag("ChangeMaterial").GetComponent<ChangeMaterial>().matLateralV3.color.b));
            host.Command("key Escape");
            host.Wait(0.5f);
            int paused = SideObjects.Length;
            host.Wait(1);
            Assert.Equal(paused, SideObjects.Length);
            Assert.Equal("", host.Command("click ButtonMenu"));
            host.Wait(2);
            Assert.Contains("state: menu", host.Screen());
            Assert.Empty(SideObjects);
            Assert.Equal(0f, wall.transform.position.z);
            Assert.DoesNotContain("Exception", log.ToString());
        }
        finally
        {
            Console.SetError(stderr);
            TimeGestion.setTimeAsteroidShield = false;
            TimeGestion.timeForShield = 8;
        }
    }
}
