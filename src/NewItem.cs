/*
 * Hides this object's mesh once the player has checked the new item, and stores that under
 * newItemChecked in PlayerPrefs so the mesh stays hidden in later sessions.
 */
using UnityEngine;

public class NewItem : MonoBehaviour
{
    int newItemChecked;
    // Use this for initialization
    void Start()
    {


        newItemChecked = 0;
        LoadNewItemChecked();
        if (newItemChecked == 1)
        {
            gameObject.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    public void SaveNewItemChecked()
    {
        PlayerPrefs.SetInt("newItemChecked", newItemChecked);
    }

    public void LoadNewItemChecked()
    {
        // GetInt returns 0 when the key is absent, so the item stays visible until NewItemChecked
        // stores 1.
        newItemChecked = PlayerPrefs.GetInt("newItemChecked");
    }

    public void NewItemChecked()
    {
        Debug.Log("NewItemChecked");
        newItemChecked = 1;
        SaveNewItemChecked();
        gameObject.GetComponent<MeshRenderer>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
