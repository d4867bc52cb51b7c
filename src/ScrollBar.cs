/*
 * Moves a scroll bar along its local y, kept between -4.5 and 2, from three inputs: head pitch in
 * VR mode, dragging the bar itself, or dragging anywhere else seen by the 2D menu camera. Movement
 * and clamping pause while a download runs, but releasing the press still clears the drag state.
 * isScrollingOverScroll tells whether a drag started off the bar has actually moved.
 */
using UnityEngine;

public class ScrollBar : MonoBehaviour {

	Camera cameraMenu2D;
	public Transform Cam3DVR;
	Transform _transform;
	public bool onTouchScreen;
	DowloadLocalMusic dlm;
	public bool onTouchOverScroll;
	public float firstPosY;
	public float scrollY;
	public double multiple;
	public bool isScrollingOverScroll;
	PlaylistMusic playlistmusic;
	float tempoScrollY;
	public float rationScreen;
	Menu menu;
	public float pozYScrollVR;
	// Use this for initialization
	void Start () {
	
		cameraMenu2D = GameObject.FindGameObjectWithTag ("CameraMenu2D").GetComponent <Camera>();
		dlm = GameObject.Find ("DownloadMusic").GetComponent <DowloadLocalMusic> ();
		menu = GameObject.FindGameObjectWithTag ("Menu").GetComponent <Menu> ();
		playlistmusic =  GameObject.Find ("PlayListMusic").GetComponent <PlaylistMusic>(); 
		_transform = transform;
		onTouchScreen = false;
		onTouchOverScroll = false;
		isScrollingOverScroll = false;
		firstPosY = 0;
		tempoScrollY = 0;
		// Ratio to a 480-pixel-high reference: a 960-pixel screen gives 2.
		rationScreen = Screen.height/480f;
	}
	

	void Update () 
	{
		if(!dlm.downloading)
		{
			// Set once the drag differs from the press position by more than 0.0005, so a tap
			// without movement does not count as scrolling.
			if(onTouchOverScroll 
			   && Mathf.Abs(scrollY - tempoScrollY) > 0.0005f) 
				isScrollingOverScroll = true;
			MoveScrolBar();
		}
		if (Input.GetMouseButtonUp (0))
			GetMouseButtonUp ();
	}

	void LateUpdate ()
	{
		if (!dlm.downloading) {
			// Clamping runs in LateUpdate, after every Update move this frame.
			ScrollInterval ();
		}
	}


	void ScrollInterval ()
	{
		if (_transform.localPosition.y < -4.5f) {
			_transform.localPosition = new Vector3 (_transform.localPosition.x, -4.5f, _transform.localPosition.z);
		}

		if (_transform.localPosition.y > 2f) {
			_transform.localPosition = new Vector3 (_transform.localPosition.x, 2f, _transform.localPosition.z);
		}
	}

	void MoveScrolBar ()
	{

		if (menu.VRmode) {
			// Pitch between 25 and 90 lowers pozYScrollVR and pitch between 270 and 335 raises it,
			// with steeper bands faster: 50 moves it by -50/7500 ≈ -0.0067 per frame, 330 by
			// +0.002. Exact band edges, and 335 through 25, leave it still.
			if(Cam3DVR.localEulerAngles.x > 25 && Cam3DVR.localEulerAngles.x < 45 )
				pozYScrollVR -= Cam3DVR.localEulerAngles.x/15000;

			if(Cam3DVR.localEulerAngles.x > 45 && Cam3DVR.localEulerAngles.x < 60 )
				pozYScrollVR -= Cam3DVR.localEulerAngles.x/7500;

			if(Cam3DVR.localEulerAngles.x > 60 && Cam3DVR.localEulerAngles.x < 80 )
				pozYScrollVR -= Cam3DVR.localEulerAngles.x/2000;

			if(Cam3DVR.localEulerAngles.x > 80 && Cam3DVR.localEulerAngles.x < 90 )
				pozYScrollVR -= Cam3DVR.localEulerAngles.x/500;

			if(Cam3DVR.localEulerAngles.x > 315 && Cam3DVR.localEulerAngles.x < 335 )
				pozYScrollVR -= (Cam3DVR.localEulerAngles.x-360)/15000;

			if(Cam3DVR.localEulerAngles.x > 300 && Cam3DVR.localEulerAngles.x < 315 )
				pozYScrollVR -= (Cam3DVR.localEulerAngles.x-360)/7500;

			if(Cam3DVR.localEulerAngles.x > 280 && Cam3DVR.localEulerAngles.x < 300 )
				pozYScrollVR -= (Cam3DVR.localEulerAngles.x-360)/2000;

			if(Cam3DVR.localEulerAngles.x > 270 && Cam3DVR.localEulerAngles.x < 280 )
				pozYScrollVR -= (Cam3DVR.localEulerAngles.x-360)/500;

			// Same limits as ScrollInterval, so the stored value never drifts past them.
			if (pozYScrollVR > 2)
				pozYScrollVR = 2;

			if (pozYScrollVR < -4.5f)
				pozYScrollVR = -4.5f;

			_transform.localPosition = new Vector3 (
				_transform.localPosition.x, 
				pozYScrollVR,
				_transform.localPosition.z);
		}
		if (Input.GetMouseButton (0) && !menu.VRmode)
		{
			// Dragging the bar itself puts it at the pointer's world y.
			if (onTouchScreen && !onTouchOverScroll) {
				_transform.position = new Vector3 (_transform.position.x, 
				                                  cameraMenu2D.ScreenToWorldPoint (Input.mousePosition).y,
				                                  _transform.position.z);
			}
			
			if (!onTouchScreen && onTouchOverScroll) {
				// At the press, firstPosY makes scrollY equal the bar's y. Afterwards, moving the
				// pointer up by multiple pixels lowers the bar by one unit.
				scrollY = -Input.mousePosition.y / (float)multiple - firstPosY;
				_transform.position = new Vector3 (_transform.position.x,
				                                  scrollY,
				                                  _transform.position.z);
			}
		}
		
		// The flags are set after the drag block above, so dragging takes effect from the next
		// frame.
		if (Input.GetMouseButtonDown (0) && !menu.VRmode) {
			RaycastHit hit;
			Ray ray = cameraMenu2D.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (ray, out hit)) {
				Debug.Log (hit.transform.name);
				if (hit.transform.name == "scrollbar") {
					onTouchScreen = true;
				}
				
				// A press on ButtonBack starts no drag.
				if (hit.transform.name != "scrollbar" &&
				    hit.transform.name != "ButtonBack") {
					// The divisor grows with the playlist count and with screen height, so each
					// pixel of drag moves the bar less when there are more entries.
					multiple = (8.764367816092 * playlistmusic.GetnumberPozPlayList ()
					            + 82.902298850579)
							*rationScreen;
					onTouchOverScroll = true;
					firstPosY = -(Input.mousePosition.y) / (float)multiple - _transform.position.y;
					tempoScrollY  = -Input.mousePosition.y / (float)multiple  - firstPosY;
				}
			}else 
			{
				// A press that hits nothing also starts a content drag.
				multiple = (8.764367816092 * playlistmusic.GetnumberPozPlayList ()
				            + 82.902298850579)*rationScreen;
				onTouchOverScroll = true;
				firstPosY = -(Input.mousePosition.y) / (float)multiple- _transform.position.y;
				tempoScrollY  = -Input.mousePosition.y / (float)multiple  - firstPosY;
			}
		}
	}
	
	/// <summary>
	/// Called from Update when the press ends; clears every drag state.
	/// </summary>
	public void GetMouseButtonUp () 
	{
		onTouchScreen = false;
		onTouchOverScroll = false;
		isScrollingOverScroll = false;
	}
}
