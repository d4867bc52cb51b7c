/// <summary>
/// One-pole low-pass filter over consecutive windows of mono samples, so the curve follows the bass.
/// </summary>
public class LowPassFilterDorbenix {

	// At 44100 Hz, 0.05 puts the cut-off near 370 Hz.
	float alpha = 0.05f;
	// The last output carries over, so consecutive windows join without a step.
	float last;

	public float[] Filter (float[] window) {
		float[] filtered = new float[window.Length];
		for (int i = 0; i < window.Length; i++) {
			last += alpha * (window[i] - last);
			filtered[i] = last;
		}
		return filtered;
	}
}
