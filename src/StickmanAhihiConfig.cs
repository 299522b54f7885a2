/*
 * Looks up inspector-set CONFIG entries for stickman body parts by name, through one shared static
 * instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StickmanAhihiConfig : MonoBehaviour {

	public static StickmanAhihiConfig _Config;
	public CONFIG[] _CONFIGS ;

	static Dictionary<string,int> yz ;
	void Awake()
	{ 
		// Only the first instance to wake becomes the shared one; later ones leave it in place.
		if(_Config == null){
			_Config = this;
		}
	}


	public CONFIG config(string name)
	{
		return _CONFIGS[INDEX(name)];
	}
		
		
	public int INDEX(string name)
	{
		// Paired A and B parts share a slot, so "HAND B" returns 4 like "HAND A"; unknown names
		// return 1, the "SPINE" slot.
		switch (name) {
		case "HEAD":
			return 0;
		case "SPINE":
			return 1;
		case "SPINE I":
			return 2;
		case "SPINE II":
			return 3;
		case "HAND A":
			return 4;
		case "HAND B":
			return 4;
		case "HANDII A":
			return 5;
		case "HANDII B":
			return 5;
		case "LEG A":
			return 6;
		case "LEG B":
			return 6;
		case "LEGII A":
			return 7;
		case "LEGII B":
			return 7;
		case "FOOT A":
			return 8;
		case "FOOT B":
			return 8;
		case "HANDII A_contact":
			return 9;		
		default:
			return 1;
		}
	}

}
