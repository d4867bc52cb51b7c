/*
 * Each frame reads 1024 output samples from each channel of audioSource and runs both through
 * filter.Filter. It then sets the visualizer's y scale to ten times a smoothed RMS of the filtered
 * left channel.
 */
using UnityEngine;

public class MusicTrial : MonoBehaviour
{
	public AudioSource audioSource;
	public Transform visualizer;
	int m_NumSamples = 1024;

	float[] m_SamplesL;
	float[] m_SamplesR;

	float[] m_SamplesLF;
	float[] m_SamplesRF;


	int i;

	float maxL;
	float maxR;
	float sample;

	float sumL;
	float sumR;
	float rms;
	float rmsth;
	float dB;

	JaldaVel filter;

	void Start()
	{	
		m_SamplesL = new float[m_NumSamples];
		m_SamplesR = new float[m_NumSamples];

		filter = new JaldaVel ();

	}

	void Update()
	{
		audioSource.GetOutputData(m_SamplesL,0);
		audioSource.GetOutputData(m_SamplesR,1);


		m_SamplesLF = filter.Filter (m_SamplesL);
		m_SamplesRF = filter.Filter (m_SamplesR);

		sumL = 0;
		sumR = 0;
		for (i = 0; i < m_NumSamples; i++) {

			sumL += m_SamplesLF[i] * m_SamplesLF[i];
			sumR += m_SamplesRF[i] * m_SamplesRF[i];

		}

		// RMS is the square root of the mean square, so 1024 samples all at 0.1 give 0.1, which
		// becomes a y scale of 1.
		rms = Mathf.Sqrt (sumL / m_NumSamples);
		rmsth = Mathf.Lerp (rmsth,rms,Time.deltaTime*50);

		visualizer.localScale = new Vector3 (1,rmsth*10, 1);

	}
}
