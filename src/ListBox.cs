/*
 * One slot in a looping vertical list of hero levels. Shortly after Start it copies its layout
 * bounds from ListPositionCtrl.Instance, places itself by listBoxID and shows an entry from
 * ListBank. setSlidingDistance starts a slide that Update eases frame by frame, bending the box
 * along a cosine curve and enlarging it near the centre. A box that crosses the top or bottom
 * margin wraps to the other end and takes its content from a neighbour, so the shown numbers stay
 * consecutive. The lock icon follows GameSave.getCurrentSSJ.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ListBox : MonoBehaviour
{
  	public int listBoxID;  
  
    public Text content;    
    public ListBox lastListBox;	// friendship with listboxes who
    public ListBox nextListBox;	// give me updated infomation 
    /// <summary>
    /// An index into ListBank, not the displayed number; neighbours read it to work out their own
    /// index when they wrap.
    /// </summary>
    private int _contentID;													// just to sustain a correct state                  

    private Vector2 _canvasMaxPos;											// width & height
    private Vector2 _unitPos;												// width & height 
    private Vector2 _lowerBoundPos;											// bottom-left corner
    private Vector2 _upperBoundPos;											// upper-right corner
    /// <summary>
    /// Margin inside the bounds: a box wraps as soon as it comes within this distance of an edge.
    /// </summary>
    private Vector2 _shiftBoundPos;											// shift boundary for update trigger

    private Vector3 _slidingDistance;										// how far it takes
    private Vector3 _slidingDistanceLeft;									// how far it needs to move 
    private Vector3 _originalLocalScale;									// default size

    private bool _keepSliding;												// sliding state
    private int _slidingFramesLeft;											// how long it takes to go the distance
	public GameObject objLock;
    public Image imgAvatar;
	public TransformController TC;
	public ListPositionCtrl listPos;
	public int levelGoku;
	public bool isMove;
    public GameObject objMask;
    public List<Text> listText;
    public Text txtName;
    public Text txtLv;
    public Image imgBox;
    /// <summary>
    /// Yellow marks the selected box, while the disable color stays white and only drops alpha to
    /// 120 of 255.
    /// </summary>
    private Color32 colorSelected = new Color32(250,255,0,255);
    private Color32 colorReset = new Color32(255,255,255,255);
	private Color32 colorEnable = new Color32(255,255,255,255);
	private Color32 colorDisable = new Color32(255,255,255,120);
    #region modifier
    /// <summary>
    /// Write-only; setting it to false stops Update from moving the box.
    /// </summary>
    public bool keepSliding {
        set { _keepSliding = value; }
    }
    #endregion

    #region unity callbacks
    private void Start()
    {		
		// Deferred by 0.1 seconds, because initAuto copies fields from ListPositionCtrl.Instance,
		// which must already hold the layout by then.
		Invoke("initAuto",0.1f);
    }

    public void initAuto()
    {
        transform.localScale = new Vector2(1,1);
        _canvasMaxPos = ListPositionCtrl.Instance.canvasMaxPos_L;
        _unitPos = ListPositionCtrl.Instance.unitPos_L;
        _lowerBoundPos = ListPositionCtrl.Instance.lowerBoundPos_L;
        _upperBoundPos = ListPositionCtrl.Instance.upperBoundPos_L;
        _shiftBoundPos = ListPositionCtrl.Instance.shiftBoundPos_L;
        // Captured after the scale is reset to 1,1, so updateSize always scales relative to unit
        // size.
        _originalLocalScale = transform.localScale;

        // Order matters: the position comes first, then the content sets content.text, which init
        // parses to decide the lock.
        initialPosition(listBoxID);  
        initialContent();     
		init();
    }

	/// <summary>
	/// Enabled and disabled differ only in alpha, applied to the first two texts and the box image.
	/// </summary>
	public void enable()
	{
		listText[0].color = colorEnable;
		listText[1].color = colorEnable;
		imgBox.color = colorEnable;
	}

	public void disable()
	{
		listText[0].color = colorDisable;
		listText[1].color = colorDisable;
		imgBox.color = colorDisable;
	}
    
    public void onSelected()
    {
        for(int a=0;a<listText.Count;a++)
        {
            listText[a].color = colorSelected;            
        }
        objMask.SetActive(true);
        // The name shown comes from GameSave, not from this box's content.
        txtName.text = GameSave.getNameCharacter();
    }

    public void offSelected()
    {
        for(int a=0;a<listText.Count;a++)
        {
            listText[a].color = colorReset;
            
        }
       objMask.SetActive(false);
        txtName.text = GameSave.getNameCharacter();
    }

    public void unlockSuccess()
	{
		objLock.SetActive(false);
	}

    private void init()
    {
		// Locked when the shown level is above the saved current level, e.g. content 5 with
		// current level 3 shows the lock.
		objLock.SetActive(int.Parse(content.text) > GameSave.getCurrentSSJ());
    }

    private void initialContent()
    {
        // levelGoku is used as a ListBank index here, and updateContent then overwrites it with
        // the displayed number parsed from that entry.
        _contentID = levelGoku;
        updateContent(ListBank.Instance.getListContent(_contentID));
    }
    
    // UPDATE WHEN SCROLL LIST
    private void updateContent(string content)
    {
        this.content.text = content;
		// The text must be numeric, and the number picks sprite id-1, so level 1 uses the first
		// sprite.
		int id = int.Parse(content);

		string tHero = GameSave.getTypeHero();

		// Any hero type other than SONGOKU uses the Vegeta sprite list.
		if(tHero.Equals(DEFINE.SONGOKU))
		{
			imgAvatar.sprite = listPos.listSprite[id-1];
		}
		else
		{
			imgAvatar.sprite = listPos.listSpriteVegeta[id-1];
		}
        levelGoku = id;
		txtLv.text = "Lv "+id;
    }

    public void setSlidingDistance(Vector3 distance, int slidingFrames)
    {        
        _keepSliding = true;
        _slidingFramesLeft = slidingFrames;
        _slidingDistanceLeft = distance;
        // The first step covers slidingFactor of the total, e.g. a distance of 100 with factor 0.2
        // moves 20 this frame.
        _slidingDistance = Vector3.Lerp(Vector3.zero, distance, ListPositionCtrl.Instance.slidingFactor);
    }
    #endregion
    
    #region diy functions
	public void unitMove(int unit, bool up_right)
	{
		Vector2 distance_L;
		
		// up_right true moves by plus unit boxes along y and false by minus unit; HORIZONTAL is
		// accepted but moves nothing.
		if(up_right)
		{
			distance_L = _unitPos * unit;
		}
		else
		{
			distance_L = _unitPos * unit * -1;
		}

		switch(ListPositionCtrl.Instance.direction)
		{
			case ListPositionCtrl.Direction.HORIZONTAL:
				break;
			case ListPositionCtrl.Direction.VERTICAL:
				setSlidingDistance(new Vector3(0.0f, distance_L.y, 0.0f), ListPositionCtrl.Instance.slidingFrames);
				break;
		}
	}

    void Update() // called every frame
    {    	
        if (_keepSliding)
        {                        
            // Each frame moves a fraction of what is left, so steps shrink: with 100 left and
            // factor 0.2 the box moves 20, then 16, then 12.8.
            _slidingFramesLeft--;            

            // STOP
            if (_slidingFramesLeft == 0)
            {
                _keepSliding = false;
                if(ListPositionCtrl.Instance.alignToCenter)
                {
                    // The leftover distance is applied at once on the last frame only when
                    // alignToCenter is set, so the box lands exactly on its target.
                    updatePosition(_slidingDistanceLeft);
                }
                // Only the box with id 2 asks the controller to align, so the request is made once
                // per slide rather than once per box.
                if(listBoxID == 2 && ListPositionCtrl.Instance.needToAlignToCenter)
                {
                    ListPositionCtrl.Instance.alignToCenterSlide();
                }
                return;
            }
            // OR NOT
            init();
            updatePosition(_slidingDistance);                        
            _slidingDistanceLeft -= _slidingDistance;            
            _slidingDistance = Vector3.Lerp(Vector3.zero, _slidingDistanceLeft, ListPositionCtrl.Instance.slidingFactor);            
        }        
    }    
    #endregion
    
    #region auxiliary functions
    private void initialPosition(int listBoxID)
    {
        // A bitwise test for an even box count.
        if((ListPositionCtrl.Instance.listBoxes.Length & 1) == 0)// even number of listboxes
        {
            switch (ListPositionCtrl.Instance.direction)
            {
                case ListPositionCtrl.Direction.HORIZONTAL:                                        
                    break;
                case ListPositionCtrl.Direction.VERTICAL:
                    // Even counts shift by half a unit so that no box sits at y 0, e.g. 4 boxes
                    // with unit 100 put id 0 at 150 and id 3 at -150.
                    transform.localPosition = new Vector3(0.0f, _unitPos.y * (listBoxID * (-1) + ListPositionCtrl.Instance.listBoxes.Length / 2) - _unitPos.y / 2.0f, 0.0f);
                    updateXPosition();
                    break;
            }
        }
        else // odd number of listboxes
        {
            switch (ListPositionCtrl.Instance.direction)
            {
                case ListPositionCtrl.Direction.HORIZONTAL:
                    break;
                case ListPositionCtrl.Direction.VERTICAL:
                    // Odd counts centre the middle box: with 5 boxes and unit 100, integer
                    // division gives 2, so id 2 is at 0 and id 0 at 200.
                    transform.localPosition = new Vector3(0.0f, _unitPos.y * (listBoxID * (-1) + ListPositionCtrl.Instance.listBoxes.Length / 2), 0.0f);
                    updateXPosition();
                    break;
            }
        }
    }

    public void updatePosition(Vector3 deltaPosition_L)
    {                        
        switch (ListPositionCtrl.Instance.direction)
        {
            case ListPositionCtrl.Direction.HORIZONTAL:
                break;
            case ListPositionCtrl.Direction.VERTICAL:
                transform.localPosition += new Vector3(0.0f, deltaPosition_L.y, 0.0f);
                updateXPosition();                
                // Wrapping is checked after every move, so a box that leaves one end reappears at
                // the other.
                checkBoundaryY();
                break;
        }
    }
            
    private void updateXPosition()
    {
        // A zero upper bound would be a division by zero inside the cosine, so x is pinned to 0
        // instead.
        if ((_upperBoundPos.y * Mathf.PI / 2) == 0)
        {
            transform.localPosition = new Vector3(0.0f, transform.localPosition.y, transform.localPosition.z);
            updateSize(_upperBoundPos.y, transform.localPosition.y);
        }
        else
        {
            // x follows a cosine of y over the upper bound: at y 0 the box sits at canvasMaxPos.x
            // times angularity, and at the upper bound cos(pi/2) brings it to 0, giving a curved
            // column.
            transform.localPosition = new Vector3(_canvasMaxPos.x * ListPositionCtrl.Instance.angularity * Mathf.Cos(transform.localPosition.y / _upperBoundPos.y * Mathf.PI / 2), transform.localPosition.y, transform.localPosition.z);
            updateSize(_upperBoundPos.y, transform.localPosition.y);
        }
    }

    /// <summary>
    /// The horizontal counterpart of updateXPosition; only checkBoundaryX calls it.
    /// </summary>
    private void updateYPosition()
    {
        if ((_upperBoundPos.x * Mathf.PI / 2) == 0)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, 0.0f, transform.localPosition.z);
        }
        else
        {
            transform.localPosition = new Vector3(transform.localPosition.x, _canvasMaxPos.y * ListPositionCtrl.Instance.angularity * Mathf.Cos(transform.localPosition.x / _upperBoundPos.x * Mathf.PI / 2), transform.localPosition.z);
            updateSize(_upperBoundPos.x, transform.localPosition.x);
        }
    }    
    
    private void checkBoundaryY()
    {
        float toEdge = 0.0f;
        // toEdge keeps the overshoot, so spacing holds after the wrap: lower -250, upper 250,
        // shift 10 and unit 100 send y -245 to 250-100+10-5 = 155.
        if (transform.localPosition.y < _lowerBoundPos.y + _shiftBoundPos.y)
        {
            toEdge = _lowerBoundPos.y + _shiftBoundPos.y - transform.localPosition.y;
            transform.localPosition = new Vector3(transform.localPosition.x, _upperBoundPos.y - _unitPos.y + _shiftBoundPos.y - toEdge, transform.localPosition.z);
            // A box wrapped to the top takes the index just before nextListBox's.
            updateToLastContent();
        }
        else if (transform.localPosition.y > _upperBoundPos.y - _shiftBoundPos.y)
        {
            toEdge = transform.localPosition.y - _upperBoundPos.y + _shiftBoundPos.y;
            transform.localPosition = new Vector3(transform.localPosition.x, _lowerBoundPos.y + _unitPos.y - _shiftBoundPos.y + toEdge, transform.localPosition.z);
            // A box wrapped to the bottom takes the index just after lastListBox's.
            updateToNextContent();
        }
        // Rerun because y may have jumped, which changes both the curve offset and the scale.
        updateXPosition();
    }

    private void checkBoundaryX()
    {
        float toEdge = 0.0f;
        if (transform.localPosition.x < _lowerBoundPos.x + _shiftBoundPos.x)
        {
            toEdge = _lowerBoundPos.x + _shiftBoundPos.x - transform.localPosition.x;
            transform.localPosition = new Vector3(_upperBoundPos.x - _unitPos.x + _shiftBoundPos.x - toEdge, transform.localPosition.y, transform.localPosition.z);
            updateToNextContent();
        }
        else if (transform.localPosition.x > _upperBoundPos.x - _shiftBoundPos.x)
        {
            toEdge = transform.localPosition.x - _upperBoundPos.x + _shiftBoundPos.x;
            transform.localPosition = new Vector3(_lowerBoundPos.x + _unitPos.x - _shiftBoundPos.x + toEdge, transform.localPosition.y, transform.localPosition.z);
            updateToLastContent();
        }
        updateYPosition();
    }
        
    private void updateSize(float smallest_at, float target_value)
    {                
        // Scale runs from 1 when |value| equals smallest_at up to 1+scaleFactor at 0, e.g. bound
        // 200, y 100 and factor 0.5 give 1.25.
        transform.localScale = _originalLocalScale * (1 + ListPositionCtrl.Instance.scaleFactor * Mathf.InverseLerp(smallest_at, 0.0f, Mathf.Abs(target_value)));
    }

    public int getCurrentContentID()
    {
        return _contentID;
    }
    
    private void updateToLastContent()
    {
        _contentID = nextListBox.getCurrentContentID() - 1;
        // With 20 entries, a neighbour at index 0 gives -1, which wraps to 19.
        _contentID = _contentID < 0 ? ListBank.Instance.getListLength() - 1 : _contentID;
        updateContent(ListBank.Instance.getListContent(_contentID));
    }

    private void updateToNextContent()
    {   
        _contentID = lastListBox.getCurrentContentID() + 1;
        // Index 19 plus one equals the length 20 and wraps to 0.
        _contentID = _contentID == ListBank.Instance.getListLength() ? 0 : _contentID;
        updateContent(ListBank.Instance.getListContent(_contentID));
    }
    #endregion

    private void OnTriggerEnter2D(Collider2D coll)
    {
    	// Reacts only to a collider named box, passing the shown level and this box's id to
    	// TransformController.
    	if(coll.name.Equals("box"))
    	{
			TC.getInfoHero(int.Parse(content.text),listBoxID);
			listPos.effect(GetComponent<Image>());
    	}
    }
} // class
