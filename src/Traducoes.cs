/*
 * Fills each Text with the string at IdiomaIndex from the matching idiomaManager entry, and stores
 * the chosen index in PlayerPrefs so that Awake restores it, or 0 when nothing was saved.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Traducoes : MonoBehaviour {

	public Text[] textos;
	public List<IdiomaManager> idiomaManager = new List<IdiomaManager>();
	public  static int IdiomaIndex;
	void Awake(){
		IdiomaIndex = PlayerPrefs.GetInt ("IdiomaIndex");
	}
	void UpdateAllLanguages(){
		for (int i = 0; i < textos.Length ; i++) {
			// textos[i] pairs with idiomaManager[i], so the list needs at least as many entries as
			// textos.
			textos [i].text = idiomaManager [i].Idioma [IdiomaIndex];
		}
	}
	void Start(){
		UpdateAllLanguages ();
	}
	public void changeLanguage(int index){
		IdiomaIndex = index;
		UpdateAllLanguages ();
		PlayerPrefs.SetInt ("IdiomaIndex", IdiomaIndex);
	}
    public void OpenFacebook()
    {
        Application.OpenURL ("https://www.facebook.com/ExampleKiteGamePage");
    }
    void Update(){
		if (Input.GetKeyDown (KeyCode.D)) {
			UpdateAllLanguages ();
		}
	}
}
