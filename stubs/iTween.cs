// Stand-in for the iTween tween asset: MoveTo sets the axes that its hash names at once, local ones with "islocal".
using System;
using System.Collections;
using UnityEngine;

public class iTween {
	public static Hashtable Hash (params object[] args) {
		var hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		bool local = args.ContainsKey ("islocal") && (bool)args["islocal"];
		var p = local ? target.transform.localPosition : target.transform.position;
		if (args.ContainsKey ("x")) p.x = Convert.ToSingle (args["x"]);
		if (args.ContainsKey ("y")) p.y = Convert.ToSingle (args["y"]);
		if (args.ContainsKey ("z")) p.z = Convert.ToSingle (args["z"]);
		if (local) target.transform.localPosition = p;
		else target.transform.position = p;
	}
}
