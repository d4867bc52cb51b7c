/*
 * Every frame that the menu reports game state 1, this object's local rotation is set back to
 * zero. Start finds the Menu by its tag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AnimationSeparator : MonoBehaviour {
    Menu menu;
    Transform _transform;
    public float angleMultiplier;
    public float speed;

    void Start () {
        menu = GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>();
        _transform = transform;
    }
	void Update () {
        if(menu.RetrunStateGame() == 1)
        {
            _transform.localEulerAngles = new Vector3(0, 0,0);
        }
	}


}
