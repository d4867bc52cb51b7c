using UnityEngine;

public class VisualizerScript : MonoBehaviour {
    #region Member Variables

    public float sensibility;
    public float minHeight             = 15.0f;
    public float maxHeight             = 425.0f;
    public float updateSentivity       = 10.0f;
    public Color visualizerColor       = Color.gray;
    public bool  loop                  = true;
    public int   visualizerSimples     = 64;
    [Space(15)]
    public AudioClip audioClip;

    private float[]        spectrumData;
    /// <summary>
    /// Filled in Start from the children, so anything assigned in the Inspector is replaced.
    /// </summary>
    public Transform[]     visualizerObjectsT;
    public VisualizerObject[]  visualizerObjectsO;

    public AudioSource audioSource;
    public bool musicIsPlaying;

    private Vector3[]      newSize;
    #endregion

    void Start () {
        visualizerObjectsO = GetComponentsInChildren<VisualizerObject>();
        visualizerObjectsT = new Transform[visualizerObjectsO.Length];
        newSize = new Vector3[visualizerObjectsO.Length];
        for(int i = 0; i < visualizerObjectsO.Length; i++)
        {
            visualizerObjectsT[i] = visualizerObjectsO[i].transform;
            // The starting scale is kept so only z changes and x and y keep their authored values.
            newSize[i] = visualizerObjectsT[i].localScale;
        }
        
        // Unity requires the spectrum length to be a power of two from 64 to 8192. Each bar reads
        // the bin matching its index, so this must be at least the number of bars.
        spectrumData = new float[visualizerSimples];
        
        // Without a clip the audio source is left as it is.
        if (!audioClip)
            return;
        
        audioSource.loop = loop;
        audioSource.clip = audioClip;
        audioSource.Play();
    }

    public void SetEnableVisulaizer(bool state)
    {
        musicIsPlaying = state;
    }

    // Update is called once per frame
    void Update () {
        
        if(musicIsPlaying)
        {
            audioSource.GetSpectrumData(spectrumData, 0, FFTWindow.Rectangular);

            for (int i = 0; i < visualizerObjectsT.Length; i++)
            {
                // The target is minHeight plus the bin scaled by five times the range. For
                // example, bin 0.01 gives 15 + 0.01 × 410 × 5 = 35.5. The bar shows the clamped value
                // divided by sensibility, which must not be zero; the next lerp starts from the
                // clamped value.
                newSize[i].z = Mathf.Clamp(Mathf.Lerp(newSize[i].z, (minHeight) + (spectrumData[i] * (maxHeight - minHeight)) * 5, updateSentivity * Time.deltaTime), minHeight, maxHeight);
                visualizerObjectsT[i].localScale = new Vector3(newSize[i].x, newSize[i].y, newSize[i].z / sensibility);
            }
        }
    }
}
