/*
 * Switches the character between a normal and a boost set of models, and hides or shows its
 * renderers. Each mode method activates one root model and its pen and book and deactivates the
 * other set, so calling either one fully replaces the previous state. The renderer methods change
 * only the enabled flags, so the GameObjects stay active and any animation keeps running while the
 * character is hidden.
 */
using UnityEngine;

public class PlayerModel : MonoBehaviour {
	public SkinnedMeshRenderer[] bodyMesh;
	public SkinnedMeshRenderer[] clothMesh;
	public SkinnedMeshRenderer hairMesh;
	public MeshRenderer[] toolMesh;

	public Material cloth;
	public Material body;
	public Material hair;
	public Material boost;
	public GameObject penModel;
	public GameObject bookModel;
	public GameObject glassesModel;

	public GameObject boostPenModel;
	public GameObject boostBookModel;
	public GameObject boostGlassesModel;

	public GameObject normalModel;
	public GameObject boostModel;

	public void normalMode() {
		normalModel.SetActive(true);
		boostModel.SetActive(false);
		
		// The pen and book references are optional. Unassigned ones are skipped, but normalModel
		// and boostModel must be set.
		if(penModel) penModel.SetActive(true);
		if(bookModel) bookModel.SetActive(true);
		
		if(boostPenModel) boostPenModel.SetActive(false);
		if(boostBookModel) boostBookModel.SetActive(false);
	}

	public void boostMode() {
		normalModel.SetActive(false);
		boostModel.SetActive(true);
		
		if(penModel) penModel.SetActive(false);
		if(bookModel) bookModel.SetActive(false);
		
		if(boostPenModel) boostPenModel.SetActive(true);
		if(boostBookModel) boostBookModel.SetActive(true);
	}

	public void rendererOn() {
		// Unassigned entries are skipped, but each array itself must be assigned, because foreach
		// over a null array throws.
		foreach (SkinnedMeshRenderer mesh in bodyMesh) if(mesh) mesh.enabled = true;
		foreach (SkinnedMeshRenderer mesh in clothMesh) if(mesh) mesh.enabled = true;
		if(hairMesh) hairMesh.enabled = true;
		foreach (MeshRenderer mesh in toolMesh) if(mesh) mesh.enabled = true;
	}

	public void rendererOff() {
		// Mirrors rendererOn, under the same requirement that the arrays be assigned.
		foreach (SkinnedMeshRenderer mesh in bodyMesh) if(mesh) mesh.enabled = false;
		foreach (SkinnedMeshRenderer mesh in clothMesh) if(mesh) mesh.enabled = false;
		if(hairMesh) hairMesh.enabled = false;
		foreach (MeshRenderer mesh in toolMesh) if(mesh) mesh.enabled = false;
	}
}
