/*
 * Pairs an English and a Turkish string; s returns the one for the current global language.
 */
using UnityEngine;

public struct A_Dizgi{

	public string tr;
	public string eng;
	
	public string s{
		get{
			switch(A_Language.language){
			case A_Language.L.ENGLISH:
				return eng;
			case A_Language.L.TURKISH:
				return tr;
			}
			return eng;
		}
	}
	
	public void Set(
		string _eng,
		string _tr
	){
		tr = _tr;
		eng = _eng;
	}

}
