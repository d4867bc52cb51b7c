/*
 * Drives shared materials and lights from the music's rms. While music plays unmuted, LateUpdate
 * sets the walls' rim power and colour, the dancing light and the sky level's lateral colour, and
 * super speed picks brighter walls. Start sets the base colours through InitColorMat.
 * ChangeMaterialObjet picks the random recolouring steps by score band, and the colour ranges
 * change in level 2.
 */
using UnityEngine;

public class ChangeMaterial: MonoBehaviour
{
    Score _score;
    public float dividid;
    public Light directionalLight;
    public Material matAsteroid;
    public Material matLateral;
    public Material matLateralV3;
    public Material matWallUp;
    public Material matWallDown;
    public Material clouds;
    Story _story;
    Music _music;
    public Material matvisualizer;
    Color _colorShadowAsteroid;
    public Color colorLateralV3;
    public float multiplerColorDancingLight;
    float _color;
    float rmsSmooth;
    public Light DancingLight;
    public Shader shaderToon;
    public Shader shaderMK;
    void Start()
    {
        _music = GameObject.FindGameObjectWithTag("Music").GetComponent<Music>();
        _story = GameObject.Find("Story").GetComponent<Story>();
        _score = GameObject.FindGameObjectWithTag("Score").GetComponent<Score>();
        multiplerColorDancingLight = 0.5f;
        InitColorMat();
    }
    /// <summary>
    /// These are material assets, so every renderer that shares them shows grey walls, rim power 6
    /// and the dark asteroid shadow tint.
    /// </summary>
    public void InitColorMat()
    {
        matWallUp.color = new Color(0.5f, 0.5f, 0.5f);
        matWallDown.color = new Color(0.5f, 0.5f, 0.5f);
        matWallUp.SetFloat("_RimPower", 6f);
        matWallDown.SetFloat("_RimPower", 6f);
        _colorShadowAsteroid = new Color(0.1f, 0.1f, 0.1f);
        matAsteroid.SetColor("_SColor", _colorShadowAsteroid);

    }
    void LateUpdate()
    {
        // Nothing is updated while the music is muted or stopped, so the last values stay on
        // screen.
        if (!_music.mute&& _music.musicIsPlaying)
        {
            rmsSmooth = _music.rms;
            if (_story.GetSuperSpeed())
            {

                // Rim power is dividid over rms*3 + 4.5, doubled outside super speed. With dividid
                // 9 and rms 0.5, it is 1.5 in super speed and 3 otherwise, and louder music lowers
                // it.
                matWallUp.SetFloat("_RimPower", dividid / ((rmsSmooth * 3) + 4.5f));
                matWallDown.SetFloat("_RimPower", dividid / ((rmsSmooth * 3) + 4.5f));
            }
            else
            {
                matWallUp.SetFloat("_RimPower", 2 * dividid / ((rmsSmooth * 3) + 4.5f));
                matWallDown.SetFloat("_RimPower", 2 * dividid / ((rmsSmooth * 3) + 4.5f));
                // The dancing light follows rms only outside super speed, so during super speed it
                // keeps its last intensity.
                DancingLight.intensity = rmsSmooth * multiplerColorDancingLight;
            }
            if (_story.GetSuperSpeed())
            {
                // In super speed the walls start at mid grey. Otherwise they start near black and
                // blue rises at 0.7 of the rate, so rms 0.4 gives (0.5, 0.5, 0.38).
                matWallUp.color = new Color((rmsSmooth * 1f) + .5f, 
                                    (rmsSmooth * 1) + 0.5f,
                                    (rmsSmooth * 1) +0.5f);
                matWallDown.color = new Color((rmsSmooth * 1f) + 0.5f,
                                    (rmsSmooth * 1) + 0.5f,
                                    (rmsSmooth * 1) + 0.5f);
            }
            else
            {
                matWallUp.color = new Color((rmsSmooth * 1f) + .1f,
                                    (rmsSmooth * 1) + 0.1f,
                                   (rmsSmooth * 0.7f) + 0.1f);
                matWallDown.color = new Color((rmsSmooth * 1f) + 0.1f,
                                    (rmsSmooth * 1) + 0.1f,
                                 (rmsSmooth * 0.7f) + 0.1f);
            }
            if (_story.lateralIsEnable && _story.isLevelSky)
            {
                // Red rises with rms while blue falls as 1/rms; an rms of 0.5 doubles the blue. A
                // silent passage counts as an rms of 0.1, so the blue stays finite.
                matLateralV3.color = new Color(colorLateralV3.r * rmsSmooth + 0.1f,
                                   colorLateralV3.g,
                                     colorLateralV3.b / Mathf.Max(rmsSmooth, 0.1f));
            }
        }

    }
    void ChangeColorLight()
    {
        // The light's channels stay between 0.3 and 0.7. The visualizer uses 0.1 to 0.7, or a
        // darker 0 to 0.3 in level 2, and the sky level copies its colour to Story's latWallDance.
        directionalLight.color = new Color(Random.Range(0.3f, 0.7f), Random.Range(0.3f, 0.7f), Random.Range(0.3f, 0.7f));
        if (!_story.StateLevel2)
        {
            matvisualizer.color = new Color(Random.Range(0.1f, 0.7f), Random.Range(0.1f, 0.7f), Random.Range(0.1f, 0.7f));
        }
        else
        {
            matvisualizer.color = new Color(Random.Range(0f, 0.3f), Random.Range(0, 0.3f), Random.Range(0, 0.3f));

        }
        if (_story.isLevelSky)
        {
            _story.latWallDance.color = matvisualizer.color;
        }
    }
    /// <summary>
    /// true puts shaderMK on the shared asteroid material, and false puts shaderToon.
    /// </summary>
    public void ChangeShaderAsteroidToMK(bool value)
    {
        if (value)
        {
             matAsteroid.shader = shaderMK;
        }
        else
        {
            matAsteroid.shader = shaderToon;
        }

        Debug.Log("ChangeShaderAsteroidToMK");

    }
    void ChangeColorLateral()
    {
    }
    void ChangeColorAsteroid()
    {
        Debug.Log("ChangeColorAsteroid");
        if (!_story.StateLevel2)
        {
            // Outside level 2, the three channels are handed to Story instead of being set on the
            // material here.
            float[] tempColor = new float[3];
            tempColor[0] = Random.Range(0.3f, 0.45f);
            tempColor[1] = Random.Range(0.3f, 0.45f);
            tempColor[2] = Random.Range(0.3f, 0.45f);
            _story.SetRandomColorAsteroid(tempColor);

        }
        else
        {
            matAsteroid.color = new Color(Random.Range(0f, 0.3f), Random.Range(0, 0.3f), Random.Range(0, 0.3f));

        }
    }
    public void ChangeMaterialObjet()
    {
        // The bounds are exclusive, so scores up to 1000 and scores of exactly 2000 or 3000 change
        // nothing. Above 3000, all three recolour steps run.
        if (_score.scoreCurrent > 1000 && _score.scoreCurrent < 2000)
        {
            ChangeColorLight();
        }
        if (_score.scoreCurrent > 2000 && _score.scoreCurrent < 3000)
        {
            ChangeColorLight();
            ChangeColorLateral();
        }
        if (_score.scoreCurrent > 3000)
        {
            ChangeColorLight();
            ChangeColorAsteroid();
            ChangeColorLateral();
        }

    }
    public void InverseColorMatSurprise()
    {
    }
}
