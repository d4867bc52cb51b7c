/*
 * While visualizerRuning is set, each frame fetches a byte waveform from the DorriLia plugin,
 * centres it, filters it and scales the visualizer's y by a smoothed RMS of the result. Debug
 * values are written into several ButtonAbout text meshes along the way. Init must run first to
 * allocate the buffers.
 */
using UnityEngine;

public class MusicTrial2 : MonoBehaviour
{
	public Transform visualizer;
	public bool visualizerRuning;
	int m_NumSamples = 1024;

	float[] m_SamplesL;
	float[] m_SamplesR;

	float[] m_SamplesLF;
	float[] m_SamplesRF;


	float maxL;
	float maxR;
	float sample;

	float sumL;
	float sumR;
	float rms;
	float rmsth;
	float dB;

	JaldaVel filter;

	float[] WaveForm;

	void Start()
	{	
		filter = new JaldaVel ();
	}

	public void Init(){
		WaveForm = new float[m_NumSamples];
		m_SamplesLF = new float[m_NumSamples];
		m_SamplesRF = new float[m_NumSamples];
	}

	void Update()
	{       
		GameObject.Find ("ButtonAbout (2)").GetComponent<TextMesh> ().text = (visualizerRuning).ToString ();
		if (visualizerRuning) {
			
			DorriLia.GetByteWaveForm();
			for (int i = 0; i < DorriLia.byteWaveForm.Length; i++) {
				// Subtracting 127 maps byte 127 to 0, 0 to -127 and 255 to 128; the plugin
				// waveform must not be longer than the 1024-sample buffer.
				WaveForm [i] = DorriLia.byteWaveForm [i] - 127;
			}
			GameObject.Find ("ButtonAbout (1)").GetComponent<TextMesh> ().text = WaveForm[DorriLia.byteWaveForm.Length/2].ToString();

			m_SamplesLF = filter.FilterPlugin (WaveForm);

			GameObject.Find ("ButtonAbout (2)").GetComponent<TextMesh> ().text = DorriLia.GetCaptureSizeRange().ToString();

			sumL = 0;
			sumR = 0;
			for (int i = 0; i < m_NumSamples; i++) {

				sumL += m_SamplesLF[i] * m_SamplesLF[i];
				sumR += m_SamplesRF[i] * m_SamplesRF[i];

			}
			GameObject.Find ("ButtonAbout (3)").GetComponent<TextMesh> ().text = DorriLia.GetMaxCaptureRate().ToString();

			rms = Mathf.Sqrt (sumL / m_NumSamples);
			GameObject.Find ("ButtonAbout (4)").GetComponent<TextMesh> ().text = rms.ToString();
			// At 60 fps, each frame moves about 42% of the way to the new RMS.
			rmsth = Mathf.Lerp (rmsth,rms,Time.deltaTime*25);

			visualizer.localScale = new Vector3 (1,rmsth , 1);

		}
	}
	

}
