/*
 * Animates a floating label with three effects that Update advances each frame while the game is
 * not paused. ResetNearImpact starts a scale pop, ResetAddScore starts a 2-unit rise, and both
 * start a fade to invisible. Each effect clears its own flag when near its target.
 * TextSetChangeColor blinks the TextMesh for two seconds with Invoke chains, and the other public
 * methods switch the effects off.
 */
using UnityEngine;

public class MoveItemScreenByColliderV2 : MonoBehaviour {

	public float tempPozY;
	public bool scaleMoveOn;
	float scaleInit;
	float scaleCurrent;

	//SET VOLUME
	private TextMesh textMesh;
	public bool decreaseAlpha;
	public bool translateGo;
	private bool switchColor;

	Material mat;

	Transform _tranform;

	MeshRenderer meshRender;

	// Use this for initialization
	void Start () {
		mat = GetComponent<Renderer> ().material;
		meshRender = GetComponent<MeshRenderer> ();
		_tranform = transform;
		scaleInit = transform.localScale.z;
		scaleCurrent = transform.localScale.z;
		decreaseAlpha =false;
		scaleMoveOn = false;
		translateGo = false;
		switchColor = false;
		meshRender.enabled = false;

	}

	public void ResetNearImpact(){

		scaleCurrent = 0.2f;
		Color tempColor = mat.color;
		tempColor.a = 1;
		mat.color = tempColor;
		scaleMoveOn = true;
		decreaseAlpha = true;
		meshRender.enabled = true;
	}

	public void ResetAddScore(){
		tempPozY = transform.position.y + 2;
		Color tempColor = mat.color;
		tempColor.a = 1;
		mat.color = tempColor;
		decreaseAlpha = true;
		translateGo = true;
		meshRender.enabled = true;
	}

	/// <summary>
	/// Clears every effect and zeroes alpha but leaves the renderer enabled, unlike the fade's own
	/// ending, which hides it.
	/// </summary>
	public void DesableAllInstanceScore(){
		decreaseAlpha = false;
		scaleMoveOn = false;
		translateGo = false;
		switchColor = false;

		Color tempColor = mat.color;	
		tempColor.a = 0;
		mat.color = tempColor;		
	}

	/// <summary>
	/// Stops motion and fade only, keeping the current alpha, the renderer state and any blink that
	/// is running.
	/// </summary>
	public void ResetAddScoreByComboAndComboName(){

		decreaseAlpha = false;
		scaleMoveOn = false;
		translateGo = false;

	}



	// Update is called once per frame
	void Update () {
		if(!TimeGestion.setTimePause){
			if (scaleMoveOn) {
				scaleCurrent = Mathf.Lerp (scaleCurrent, scaleInit + 0.4f, Time.deltaTime * 10);
				_tranform.localScale = new Vector3 (scaleCurrent,scaleCurrent,scaleCurrent);
				// Ends the pop 0.01 below the target because Lerp toward the target never quite
				// arrives.
				if (scaleCurrent > scaleInit + 0.4f - 0.01f) {
					scaleMoveOn = false;
				}
			}

			if (translateGo) {

				_tranform.position = new Vector3(_tranform.position.x,Mathf.Lerp(_tranform.position.y,tempPozY,Time.deltaTime),_tranform.position.z);

				if(_tranform.position.y > tempPozY -0.2f){
					translateGo = false;
				}
			}

			if (decreaseAlpha) {
				Color tempColor = mat.color;

				// Lerping toward -1 gives a gap of 2 that decays as e to the -t/3, so alpha passes
				// -0.1 and the renderer is hidden about 2.4 s after a reset.
				tempColor.a = Mathf.Lerp (mat.color.a,-1,Time.deltaTime/3);
				mat.color = tempColor;
				if (mat.color.a < -0.1f) {
					decreaseAlpha = false;
					meshRender.enabled = false;
				}
			}
		}
	}




	// SETVOLUME
	public void TextSetChangeColor(){
		textMesh = GetComponent<TextMesh> (); 
		switchColor = true;
		Color tempColor = mat.color;
		tempColor.a = 1;
		mat.color = tempColor;
		// A chain still pending from an earlier blink is stopped, so only one runs.
		CancelInvoke ("TextRedOn");
		CancelInvoke ("TextYellowOn");
		TextRedOn ();
		meshRender.enabled = true;
		// Restarting the two-second timer lets repeated calls extend the blink rather than end it
		// early.
		if (IsInvoking("StopChangeColor"))
		{
			CancelInvoke("StopChangeColor");
		}
		Invoke ("StopChangeColor",2.0f);
	}

	private void StopChangeColor(){
		switchColor = false;
		meshRender.enabled = false;

	}

	public void TextRedOn(){

		if (switchColor) {
			textMesh.color = Color.red;
			Invoke ("TextYellowOn",0.1f);
		}
		else {
			textMesh.color = new Color (0,0,0,0);

		}
	}

	private void TextYellowOn(){

		if (switchColor) {
			textMesh.color = Color.yellow;
			Invoke ("TextRedOn",0.1f);
		} 
		else {
			textMesh.color = new Color (0,0,0,0);

		}
	}
}
