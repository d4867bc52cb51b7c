/*
 * Switches between the first two particle systems in _myParticles and starts the chosen one with a
 * playback speed scaled from the story's forceTemp. Start hides this object, and ChangeParticle
 * enables one system, disables the other, sets its speed and plays it.
 */
using UnityEngine;

public class ParticleSetting : MonoBehaviour
{
    public ParticleSystem[] _myParticles;
    int chooseParticle;

    Story _story;
    public float divParicle;

    public int _size;
    ParticleSystem.Particle[] _particles;
    Menu _menu;
    float currentsize;
	// Use this for initialization
	void Start ()
    {
        _menu = GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>();
        _story = GameObject.FindGameObjectWithTag("Story").GetComponent<Story>();
        // The object deactivates itself on start and stays hidden until something else activates
        // it.
        gameObject.SetActive( false);
        chooseParticle=0;
    }

    public void ChangeParticle(int choice)
    {
        chooseParticle = choice;
        if (choice == 0)
        {
            _myParticles[0].gameObject.SetActive(true);
            _myParticles[1].gameObject.SetActive(false);
        }
        if (choice == 1)
        {
            _myParticles[0].gameObject.SetActive(false);
            _myParticles[1].gameObject.SetActive(true);
        }
        if (chooseParticle == 0)
        {
            // System 0 runs at forceTemp × 1.25 / divParicle and system 1 at twice that: forceTemp
            // 4 with divParicle 10 gives 0.5 or 1.0.
            _myParticles[chooseParticle].playbackSpeed = (_story.forceTemp * 1.25f) / divParicle;
        }
        if (chooseParticle == 1)
        {
            _myParticles[chooseParticle].playbackSpeed = (_story.forceTemp * 2.5f) / divParicle;
        }
        _myParticles[chooseParticle].Play();
    }
    private void LateUpdate()
    {
        if (_menu.RetrunStateGame() == 1)
        {
        }
    }
}
