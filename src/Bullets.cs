/*
 * Each frame, finds the first active child of fpsWeapons and writes its bullets left, a slash,
 * then its ammo into this object's first child Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bullets : MonoBehaviour
{
	public GameObject fpsWeapons;

	private GameObject activeWeapon;

	private int ammo;
	private int bulletsLeft;

	// Use this for initialization
	void Start ()
	{
		ActiveWeapon(fpsWeapons);

		ammo = activeWeapon.GetComponent<WeaponBehavior>().ammo;
		bulletsLeft = activeWeapon.GetComponent<WeaponBehavior>().bulletsLeft;
	}
	
	// Update is called once per frame
	void Update ()
	{
		ActiveWeapon(fpsWeapons);

		ammo = activeWeapon.GetComponent<WeaponBehavior>().ammo;
		bulletsLeft = activeWeapon.GetComponent<WeaponBehavior>().bulletsLeft;

		transform.GetChild(0).GetComponent<Text>().text = bulletsLeft.ToString()+"/"+ammo.ToString();
	}

	/// <summary>
	/// If no child is active, activeWeapon keeps its previous value, which is null before any
	/// match.
	/// </summary>
	void ActiveWeapon(GameObject fpsWeapons){
		for(int a = 0; a<fpsWeapons.transform.childCount; a++){
			if(fpsWeapons.transform.GetChild(a).gameObject.activeSelf){
				activeWeapon = fpsWeapons.transform.GetChild(a).gameObject;
				break;
			}
		}
	}
}
