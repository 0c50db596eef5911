/*
 * Swaps the renderer's shared material between a normal and a blood material in response to
 * PlayerControl's static events, listening only while enabled.
 */
using UnityEngine;

public class MapTextureChange : MonoBehaviour {
	public Material normalMaterial;
	public Material bloodMaterial;
	public MeshRenderer rTexture;
	
	
	void OnEnable() {
		PlayerControl.OnBloodTexture += BloodTexture;
		PlayerControl.OnNormalTexture += NormalTexture;
	}
	
	/// <summary>
	/// Unsubscribing here stops the static events from calling into a disabled or destroyed
	/// component.
	/// </summary>
	void OnDisable() {
		PlayerControl.OnBloodTexture -= BloodTexture;
		PlayerControl.OnNormalTexture -= NormalTexture;
	}
	
	void NormalTexture() {
		// If a material is unassigned, the current material stays in place.
		if(normalMaterial) {
			rTexture.sharedMaterial = normalMaterial;
		}
	}
	
	void BloodTexture() {
		if(bloodMaterial) {
			rTexture.sharedMaterial = bloodMaterial;
		}
	}
}
