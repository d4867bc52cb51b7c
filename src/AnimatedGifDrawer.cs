/*
 * Each frame shows one texture from frames, picked by time: at 10 fps, 2.35 s and 8 frames, the
 * index is 23.5 % 8, which gives 7.
 */
using UnityEngine;

public class AnimatedGifDrawer : MonoBehaviour
{
    public Texture[] frames;
    public int framesPerSecond = 10;

    void Update()
    {
        var index = (int)((Time.time * framesPerSecond) % frames.Length);
        GetComponent<Renderer>().material.mainTexture = frames[index];
    }
}
