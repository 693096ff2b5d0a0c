/*
 * Keeps a badge's number in step with a counter supplied by a subclass and animates each change.
 * Awake shows the current count, subscribes to the counter's reset, decrement and add events, and
 * hides the badge when the count is zero; OnDestroy removes the same three handlers. A reset or
 * decrement pops the text from double size back to normal, then fades the badge out and hides it
 * if the count has reached zero. An addition launches a projectile that starts on the badge and
 * arcs away under gravity, or takes the reset path when no prefab is set. Projectiles in flight
 * are tracked so that OnDisable can destroy them.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using App.Engine.Model;
using Collections;

namespace Bindings
{
public abstract class ProjectileCounter : MonoBehaviour
{
	protected abstract Counter GetCounter { get; }

	public Text ownsText;
	public GameObject projectilePrefab;

	private GameObject cachedGameObject;
	private Graphic graphic;
	private Transform ownsTextTransform;
	private CoroutineRunner updateOwnsTextCoroutine;
	/// <summary>
	/// Projectiles still in flight; null until the first launch, and set back to null when the
	/// component is disabled.
	/// </summary>
	private List<GameObject> instacesOfProjectiles;

	[Lifecycle]
	protected virtual void Awake()
	{
		this.cachedGameObject = base.gameObject;
		this.graphic = base.GetComponent<Graphic> ();
		this.ownsTextTransform = this.ownsText.transform;
		this.ownsText.text = this.GetCounter.Count ().ToString ();
		var counter = this.GetCounter;
		counter.AddResetHandler (this.OnChangedValue);
		counter.AddDecrementedHandler (this.OnChangedValue);
		counter.AddAddedHandler (this.OnIncreasedValue);
		updateOwnsTextCoroutine = new CoroutineRunner (this);
		this.cachedGameObject.SetActive (counter.Count () > 0);
	}

	[Lifecycle]
	void OnDisable()
	{
		// Coroutines stop when the object is deactivated, so projectiles caught mid-flight would
		// otherwise stay in the parent; they are destroyed here instead.
		if (null != instacesOfProjectiles) {
			foreach (var instance in instacesOfProjectiles) {
				GameObject.Destroy (instance);
			}
			instacesOfProjectiles = null;
		}
	}

	/// <summary>
	/// The counter outlives the badge, so the badge's handlers leave it here.
	/// </summary>
	[Lifecycle]
	protected virtual void OnDestroy()
	{
		var counter = this.GetCounter;
		counter.RemoveResetHandler (this.OnChangedValue);
		counter.RemoveDecrementedHandler (this.OnChangedValue);
		counter.RemoveAddedHandler (this.OnIncreasedValue);
	}

	private void OnChangedValue(object sender, EventArgs e)
	{
		this.RefreshCounter ();
	}

	private void OnIncreasedValue(object sender, EventArgs e)
	{
		if (null != this.projectilePrefab) {
			this.ShowProjectileAnimation ();
		} else {
			this.RefreshCounter ();
		}
	}

	public void RefreshCounter()
	{
		// The badge is activated first so the update can run and be seen; UpdateOwnsTextCo sets
		// the final visibility from the count.
		this.cachedGameObject.SetActive (true);
		this.updateOwnsTextCoroutine.Start (this.UpdateOwnsTextCo ());
	}

	/// <summary>
	/// Writes the count and restores full opacity to both the graphic and the text, which undoes
	/// any earlier fade. It returns the count so callers can branch on zero.
	/// </summary>
	private int UpdateOwnsTextImmediately()
	{
		var value = this.GetCounter.Count ();
		this.ownsText.text = value.ToString ();
		this.graphic.color = Color.white;
		this.ownsText.color = Color.white;
		return value;
	}

	private IEnumerator UpdateOwnsTextCo()
	{
		var value = this.UpdateOwnsTextImmediately ();
		var timer = new Timer (0.3f);
		while (timer.IsRunning ()) {
			// Scale runs from 2 at the start of the 0.3 s timer to 1 at its end. Progress is
			// passed through EaseOut before the Lerp.
			var scalar = Easing.Lerp (2.0f, 1.0f, Easing.EaseOut (timer.GetProgress ()));
			this.ownsTextTransform.localScale = new Vector3 (scalar, scalar, scalar);
			yield return null;
		}
		this.ownsTextTransform.localScale = Vector3.one;
		// At zero, the badge holds for 0.5 s, then fades linearly from opaque to transparent over
		// 0.3 s before the final SetActive hides it.
		if (value == 0) {
			yield return new WaitForSeconds (0.5f);
			timer = new Timer (0.3f);
			while (timer.IsRunning ()) {
				var alpha = Easing.Lerp (1.0f, 0.0f, timer.GetProgress ());
				var color = new Color (1.0f, 1.0f, 1.0f, alpha);
				this.graphic.color = color;
				this.ownsText.color = color;
				yield return null;
			}
		}
		this.cachedGameObject.SetActive (value > 0);
	}

	public void ShowProjectileAnimation()
	{
		this.cachedGameObject.SetActive (true);
		this.StartCoroutine (this.RunProjectileAnimationCo ());
	}

	private IEnumerator RunProjectileAnimationCo()
	{
		var value = this.UpdateOwnsTextImmediately ();
		// A zero count makes the badge start fully transparent, so only the projectile is visible,
		// and the badge is hidden again at the end.
		if (value == 0) {
			var color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			this.graphic.color = color;
			this.ownsText.color = color;
		}
		var badgeTransform = base.transform;
		var projectile = GameObject.Instantiate (this.projectilePrefab);
		var projectileTransform = projectile.transform;
		// The projectile is parented beside the badge, not under it, so hiding the badge does not
		// hide it. CopyTransform then gives it the badge's transform.
		projectileTransform.SetParent (badgeTransform.parent, false);
		EffectUtility.CopyTransform (projectileTransform, badgeTransform);
		if (null == this.instacesOfProjectiles) {
			this.instacesOfProjectiles = new List<GameObject> (1) {
				projectile
			};
		} else {
			this.instacesOfProjectiles.Add (projectile);
		}
		var timer = new Timer (1.0f);
		var gravity = new Vector3 (0, -3000, 0);
		// Each launch goes 150–300 units/s sideways and 600 up, and a coin flip picks left or
		// right. Gravity of 3000 cancels the upward speed after 0.2 s (600 / 3000), so the
		// projectile falls for the rest of the one-second flight.
		var velocity = new Vector3 (UnityEngine.Random.Range (+150f, +300f), +600, 0);
		if (UnityEngine.Random.Range(0, 2) == 0) {
			velocity.x = -velocity.x;
		}
		// The total spin of 2000 degrees has the opposite sign to velocity.x, and it grows
		// linearly with timer progress.
		var angle = Mathf.Sign (velocity.x) * -2000;
		while (timer.IsRunning ()) {
			projectileTransform.localPosition += velocity * Time.deltaTime;
			projectileTransform.localRotation = Quaternion.Euler (0, 0, angle * timer.GetProgress ());
			velocity += gravity * Time.deltaTime;
			yield return null;
		}
		// Visibility is recomputed from the live count, since the counter may have changed during
		// the flight.
		this.instacesOfProjectiles.Remove (projectile);
		GameObject.Destroy (projectile);
		this.cachedGameObject.SetActive (this.GetCounter.Count () > 0);
	}
}
}
