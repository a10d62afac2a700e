/*
 * Toggles a 1.4× zoom on activeObjectsTransform when this sprite button is clicked, and while
 * zoomed lets a one-finger drag pan that content inside a fixed rectangle. OnMouseDown flips
 * zoomInState, swaps the button sprite and places the content. LateUpdate turns touch deltas into
 * targetX and targetY and eases the content toward them. ReturnToNormalState undoes the zoom, and
 * DisableZoomFunction and EnableZoomFunction gate clicks through IsZoomFeatureEnabled.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Zoom_Button_Handler : MonoBehaviour
{
	private Transform thisTransform;
	private int zoomInState;
	public Sprite ZoomInSprite;
	public Sprite ZoomOutSprite;
	public AudioClip soundClick;
	public Transform soundSource;
	public Transform activeObjectsTransform;
	private GameManager gameManager;
	/// <summary>
	/// Scale applied to the content's x and y on zoom-in.
	/// </summary>
	private float zoomModifier;
	private Vector2 touchDeltaPosition;
	private float targetX;
	private float targetY;
	private int IsZoomFeatureEnabled;

	public virtual void Start() {
		this.zoomInState = 0;
		this.zoomModifier = 1.4f;
		this.thisTransform = GetComponent<Transform>();
		this.targetX = 0;
		this.targetY = 0;
		this.IsZoomFeatureEnabled = 1;
	}

	/// <summary>
	/// Runs only while zoomed. A new target is read only from a single moving touch; with any other
	/// touch count the last target stays, and the content keeps easing toward it.
	/// </summary>
	public virtual void LateUpdate() {
		if (this.zoomInState == 1){
			if (UnityEngine.Input.touchCount == 1){if (UnityEngine.Input.GetTouch(0).phase == TouchPhase.Moved){
				this.touchDeltaPosition = UnityEngine.Input.GetTouch(0).deltaPosition;
				// The horizontal delta is scaled by 6.8 × height / width, so a 10-pixel drag on a
				// 1920×1080 screen adds 38.25 to x. The vertical delta is scaled by 6.8 per pixel.
				this.targetX = this.activeObjectsTransform.localPosition.x + this.touchDeltaPosition.x * Screen.height * 6.8f / Screen.width;
				this.targetY = this.activeObjectsTransform.localPosition.y + this.touchDeltaPosition.y * Screen.height * 6.8f / Screen.height;
				// Clamps x to [-506, -96] and y to [82, 340], the area the zoomed content may pan
				// across.
				if (!(this.targetX >= -506)){
					this.targetX = -506;
				}
				else {
					if (!(this.targetX <= -96)){
						this.targetX = -96;
					}
				}
				if (!(this.targetY >= 82)){
					this.targetY = 82;
				}
				else {
					if (!(this.targetY <= 340)){
						this.targetY = 340;
					}
				}
			}}
			// Skips the move once the content sits exactly on the target.
			if (this.activeObjectsTransform.localPosition.x == this.targetX){if (this.activeObjectsTransform.localPosition.y == this.targetY){
				return;
			}}
			// Moves at most 360 local units per second. The glide from (-96, 82) to the zoom-in
			// target (-240, 200) covers about 186 units and takes roughly half a second.
			this.activeObjectsTransform.localPosition = Vector3.MoveTowards(this.activeObjectsTransform.localPosition, new Vector3(this.targetX, this.targetY, 0), 360 * Time.deltaTime);
		}
	}

	/// <summary>
	/// Runs as a coroutine; the 0.1 s wait lets the click pulse start before the zoom changes. Does
	/// nothing while the feature is disabled.
	/// </summary>
	public virtual System.Collections.IEnumerator OnMouseDown() {
		if (this.IsZoomFeatureEnabled == 1){
			if (soundSource && soundSource.GetComponent<AudioSource>()){
				soundSource.GetComponent<AudioSource>().PlayOneShot(soundClick);
			}
			StartCoroutine(ClickEffect());
			yield return new WaitForSeconds(0.1f);
			if (this.zoomInState == 0){
				this.gameObject.GetComponent<SpriteRenderer>().sprite = this.ZoomOutSprite;
				this.activeObjectsTransform.localScale = new Vector3(this.zoomModifier, this.activeObjectsTransform.localScale.y, this.activeObjectsTransform.localScale.z);
				this.activeObjectsTransform.localScale = new Vector3(this.activeObjectsTransform.localScale.x, this.zoomModifier, this.activeObjectsTransform.localScale.z);
				this.targetX = -240f;
				this.targetY = 200f;
				// Snaps the content to (-96, 82), one corner of the pan rectangle; LateUpdate then
				// eases it toward the target set above.
				this.activeObjectsTransform.localPosition = new Vector3(-96, this.activeObjectsTransform.localPosition.y, this.activeObjectsTransform.localPosition.z);
				this.activeObjectsTransform.localPosition = new Vector3(this.activeObjectsTransform.localPosition.x, 82, this.activeObjectsTransform.localPosition.z);
				this.zoomInState = 1;
			}
			else {
				this.ReturnToNormalState();
			}
		}
	}

	/// <summary>
	/// Blocks only new clicks; a zoom that is already on stays, and its content can still be
	/// panned.
	/// </summary>
	public virtual void DisableZoomFunction() {
		this.IsZoomFeatureEnabled = 0;
	}

	public virtual void EnableZoomFunction() {
		this.IsZoomFeatureEnabled = 1;
	}

	/// <summary>
	/// Restores the zoom-in sprite, an x and y scale of 1, and the origin position, and clears
	/// zoomInState so LateUpdate stops panning.
	/// </summary>
	public virtual void ReturnToNormalState() {
		this.gameObject.GetComponent<SpriteRenderer>().sprite = this.ZoomInSprite;
		this.zoomInState = 0;
		this.activeObjectsTransform.localScale = new Vector3(1f, this.activeObjectsTransform.localScale.y, this.activeObjectsTransform.localScale.z);
		this.activeObjectsTransform.localScale = new Vector3(this.activeObjectsTransform.localScale.x, 1f, this.activeObjectsTransform.localScale.z);
		this.targetX = 0;
		this.targetY = 0;
		this.activeObjectsTransform.localPosition = new Vector3(0, this.activeObjectsTransform.localPosition.y, this.activeObjectsTransform.localPosition.z);
		this.activeObjectsTransform.localPosition = new Vector3(this.activeObjectsTransform.localPosition.x, 0, this.activeObjectsTransform.localPosition.z);
	}

	/// <summary>
	/// Pops to 1.2×, then shrinks x by 1 unit per second on each fixed step and copies x into y,
	/// until the scale is within 1.01×, then snaps back. From scale 1 this takes about 0.19 s.
	/// </summary>
	public virtual System.Collections.IEnumerator ClickEffect() {
		var initScale = thisTransform.localScale;
		this.thisTransform.localScale = initScale * 1.2f;
		while (this.thisTransform.localScale.x > initScale.x * 1.01f){
			yield return new WaitForFixedUpdate();
			this.thisTransform.localScale = new Vector3(this.thisTransform.localScale.x - 1 * Time.deltaTime, this.thisTransform.localScale.y, this.thisTransform.localScale.z);
			this.thisTransform.localScale = new Vector3(this.thisTransform.localScale.x, this.thisTransform.localScale.x, this.thisTransform.localScale.z);
		}
		this.thisTransform.localScale = initScale;
	}

	public virtual void Main() {
	}
}
