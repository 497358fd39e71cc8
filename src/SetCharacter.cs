using UnityEngine;

public class SetCharacter : MonoBehaviour {

	//Scripts set character from a skinned mesh renderer's list of materials
	public SkinnedMeshRenderer skinnedMeshRenderer;
	public Material[] cowboyMaterials;
	
	void Start () {
		// CharacterId is 1-based, so id 1 selects cowboyMaterials[0].
		skinnedMeshRenderer.material = cowboyMaterials [PlayerPrefs.GetInt ("CharacterId", 0) - 1];
	}
}
