/*
 * Controls a vertical carousel of ListBox items. Awake sets the static Instance and picks mouse or
 * touch input by platform. Start converts the screen size into local units, derives the unit step
 * and the bounds, then hides the parent. Unless controlByButton is set, each Update tracks a press
 * or drag on the left third of the screen. On release, every box moves one unit forward for an
 * upward swipe and one unit back otherwise.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ListPositionCtrl:MonoBehaviour
{
	public enum Direction
	{
		VERTICAL,
		HORIZONTAL
	}
	public static ListPositionCtrl Instance;
	public bool controlByButton;
	public bool alignToCenter;
	[HideInInspector]
	public bool needToAlignToCenter;
	public ListBox[] listBoxes;
	public Image[] listImg;
	public Sprite[] listSprite;
	public Sprite[] listSpriteVegeta;
	public Direction direction;
	protected bool _isTouchingDevice;
	protected Vector2 _canvasMaxPos_L;
	public Vector2 canvasMaxPos_L {
		get { return _canvasMaxPos_L; }
	}
	protected Vector2 _unitPos_L;
	public Vector2 unitPos_L {
		get { return _unitPos_L; }
	}
	protected Vector2 _lowerBoundPos_L;
	public Vector2 lowerBoundPos_L {
		get { return _lowerBoundPos_L; }
	}
	protected Vector2 _upperBoundPos_L;
	public Vector2 upperBoundPos_L {
		get { return _upperBoundPos_L; }
	}
	protected Vector2 _shiftBoundPos_L;
	public Vector2 shiftBoundPos_L {
		get { return _shiftBoundPos_L; }
	}
	protected Vector3 _startInputPos_L;
	protected Vector3 _lastInputPos_L;
	protected Vector3 _currentInputPos_L;
	protected Vector3 _deltaInputPos_L;
	protected int _numofSlideFrames;
	public float canvasDistance = 100;
	public float divideFactor = 2;
	public int slidingFrames = 35;
	[Range(0, 1)]
	public float slidingFactor = 0.2f;
	[Range(-1, 1)]
	public float angularity = 0.3f;
	public float scaleFactor = 0.32f;
	private string val = string.Empty;
	void Awake ()
	{
		Instance = this;
		// Only the Windows editor and Android are listed; any other platform keeps the default
		// false and reads the mouse.
		switch (Application.platform) {
		case RuntimePlatform.WindowsEditor:
			_isTouchingDevice = false;
			break;
		case RuntimePlatform.Android:
			_isTouchingDevice = true;
			break;
		}

		val = GameSave.ReadPlayerPrefebsString("DONE_TUT_HERO");
	}

	public void initChild (ListBox[] list)
	{
		// Fills five slots around the current level and wraps values below zero. Level 0 gives 19,
		// 20, 0, 1, 2, and level 1 gives 19, 0, 1, 2, 3. The list needs at least five entries, and
		// values above the current level are not wrapped.
		int sjj = GameSave.getCurrentSSJ ();

		list [2].levelGoku = sjj;
		list [3].levelGoku = sjj + 1;
		list [4].levelGoku = sjj + 2;

		list [1].levelGoku = sjj - 1;
		list [1].levelGoku = list [1].levelGoku < 0 ? 20 : list [1].levelGoku;

		list [0].levelGoku = list [1].levelGoku - 1;
		list [0].levelGoku = list [0].levelGoku < 0 ? 19 : list [0].levelGoku;
	}

	// Use this for initialization
	void Start ()
	{
		// Size of the visible area in world units at canvasDistance.
		_canvasMaxPos_L =
			(Vector2)Camera.main.ScreenToWorldPoint (new Vector3 (Camera.main.pixelWidth, Camera.main.pixelHeight, canvasDistance)) - (Vector2)Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, canvasDistance));
		// Halving and dividing by the parent's scale gives the half-extent in local units; for
		// example, 10 world units across under scale 0.01 gives 500.
		_canvasMaxPos_L = new Vector2 (_canvasMaxPos_L.x / (2 * transform.parent.lossyScale.x), _canvasMaxPos_L.y / (2 * transform.parent.lossyScale.y));

		_unitPos_L = _canvasMaxPos_L / divideFactor;
		// These bounds use integer maths. Five boxes give -1*5/2-1 = -3 and 5/2+1 = 3, so the
		// bounds are ±3 units. Four boxes also give ±3, which the even-count case below narrows to
		// ±2.5.
		_lowerBoundPos_L = _unitPos_L * (-1 * listBoxes.Length / 2 - 1);
		_upperBoundPos_L = _unitPos_L * (listBoxes.Length / 2 + 1);
		_shiftBoundPos_L = _unitPos_L * 0.3f;
		if ((listBoxes.Length & 1) == 0) {
			_lowerBoundPos_L += _unitPos_L / 2;
			_upperBoundPos_L -= _unitPos_L / 2;
		}

		// The object starts hidden. Start runs only once, so showing it again does not recompute
		// the bounds.
		transform.parent.gameObject.SetActive (false);
	}

	// Update is called once per frame
	void Update ()
	{
		if (!controlByButton) {
			if (!_isTouchingDevice)
				storeMousePosition ();
			else
				storeFingerPosition ();
		}
	}

	private void storeMousePosition ()
	{
		// Input is ignored to the right of the left third of the screen, before the hero and name
		// steps are done, or while touch is paused.
		if (Input.mousePosition.x > Screen.width / 3 || !GameSave.doneStepHero
		    || !GameSave.doneStepSetName || Input.mousePosition.y > Screen.height * 3 || GameSave.isPauseTouch)
			return;

		if (Input.GetMouseButtonDown (0)) {
			_lastInputPos_L = Camera.main.ScreenToWorldPoint (
				new Vector3 (Input.mousePosition.x, Input.mousePosition.y, canvasDistance));
			// Dividing by lossyScale converts world points into this object's local units, which
			// match the canvas bounds.
			_lastInputPos_L = divideComponent (_lastInputPos_L, transform.lossyScale);
			_startInputPos_L = _lastInputPos_L;
			_numofSlideFrames = 0;
			// A new press stops any box that is still sliding.
			foreach (ListBox box in listBoxes)
				box.keepSliding = false;
		} else if (Input.GetMouseButton (0)) {
			_currentInputPos_L = Camera.main.ScreenToWorldPoint (
				new Vector3 (Input.mousePosition.x, Input.mousePosition.y, canvasDistance));
			_currentInputPos_L = divideComponent (_currentInputPos_L, transform.lossyScale);
			_deltaInputPos_L = _currentInputPos_L - _lastInputPos_L;
			_lastInputPos_L = _currentInputPos_L;
			_numofSlideFrames++;
		} else if (Input.GetMouseButtonUp (0)) {
			setSlidingEffect ();
		}
	}

	private void storeFingerPosition ()
	{
		if (Input.touchCount == 0)
			return;

		if (Input.GetTouch (0).position.x > Screen.width / 3 || !GameSave.doneStepHero
		    || !GameSave.doneStepSetName || Input.mousePosition.y > Screen.height * 3 / 3 || GameSave.isPauseTouch)
			return;

		// Only touch 0 is read; Stationary frames neither move the position nor add to the frame
		// count.
		if (Input.GetTouch (0).phase == TouchPhase.Began) {
			_lastInputPos_L = Camera.main.ScreenToWorldPoint (
				new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, canvasDistance));
			_lastInputPos_L = divideComponent (_lastInputPos_L, transform.lossyScale);
			_startInputPos_L = _lastInputPos_L;
			_numofSlideFrames = 0;
			foreach (ListBox box in listBoxes)
				box.keepSliding = false;
		} else if (Input.GetTouch (0).phase == TouchPhase.Moved) {
			_currentInputPos_L = Camera.main.ScreenToWorldPoint (
				new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, canvasDistance));
			_currentInputPos_L = divideComponent (_currentInputPos_L, transform.lossyScale);
			_deltaInputPos_L = _currentInputPos_L - _lastInputPos_L;
			_lastInputPos_L = _currentInputPos_L;
			_numofSlideFrames++;
		} else if (Input.GetTouch (0).phase == TouchPhase.Ended) {
			setSlidingEffect ();
		}
	}

	public void setSlidingEffect ()
	{
		Vector3 movementDistance = _deltaInputPos_L;
		Vector3 totalDistance = _lastInputPos_L - _startInputPos_L;
		bool fast = isFastSliding (_numofSlideFrames, totalDistance);

		// Compares the end of the drag with its start; a tap with no vertical travel goes to
		// lastContent.
		if (totalDistance.y > 0)
			nextContent ();
		else
			lastContent ();

		if (fast)
			movementDistance *= 5;
	}

	private bool isFastSliding (int frames, Vector3 distance)
	{
		// A slide counts as fast when it lasts under 15 frames and travels more than two thirds of
		// the half-extent on its axis; a half-extent of 500 needs more than 333.3.
		if (frames < 15) {
			switch (direction) {
			case Direction.HORIZONTAL:
				if (Mathf.Abs (distance.x) > _canvasMaxPos_L.x * 2.0f / 3)
					return true;
				return false;
			case Direction.VERTICAL:
				if (Mathf.Abs (distance.y) > _canvasMaxPos_L.y * 2.0f / 3)
					return true;
				return false;
			}
		}
		return false;
	}

	public void alignToCenterSlide ()
	{
		Vector3 movementDistance = findDeltaPositionToCenter ();
		foreach (ListBox box in listBoxes) {
			// slidingFrames / 2 uses integer division, so 35 gives 17 frames.
			box.setSlidingDistance (movementDistance, slidingFrames / 2);
		}
		needToAlignToCenter = false;
	}

	private Vector3 findDeltaPositionToCenter ()
	{
		float minDistance = Mathf.Infinity;
		float distance;
		switch (direction) {
		case Direction.VERTICAL:

			foreach (ListBox box in listBoxes) {
				// The position is negated so that sliding by it lands that box at y 0; boxes at
				// 120 and -40 give a shift of +40.
				distance = -box.transform.localPosition.y;
				if (Mathf.Abs (distance) < Mathf.Abs (minDistance))
					minDistance = distance;
			}
			return new Vector3 (0, minDistance, 0);
		}
		// HORIZONTAL has no case and returns zero, so no alignment happens.
		return Vector3.zero;
	}

	private Vector3 divideComponent (Vector3 a, Vector3 b)
	{
		return new Vector3 (a.x / b.x, a.y / b.y, a.z / b.z);
	}

	public void nextContent ()
	{
		foreach (ListBox box in listBoxes) {
			box.unitMove (1, true);
		}
	}

	public void lastContent ()
	{
		foreach (ListBox box in listBoxes) {
			box.unitMove (1, false);
		}
	}

	public void effect (Image img)
	{
		for (int i = 0; i < listImg.Length; i++) {
			if (listImg [i] != img) {
				// Dims every other image to alpha 125 of 255, about half, and shows the passed
				// image fully opaque.
				listImg [i].color = new Color32 (255, 255, 255, 125);
			} else {
				listImg [i].color = new Color32 (255, 255, 255, 255);
			}
		}
	}
}
