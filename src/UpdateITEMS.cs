/*
 * Every frame, sets valor to 1 on each item in every LojaItem list of the referenced Loja. This
 * replaces any value given in the inspector or elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateITEMS : MonoBehaviour {

    public int range;
    public Sprite referencia;
    public Loja lojaAcess;

    void Start () {
		
	}
	
	void Update () {
        for (int i = 0; i < lojaAcess.LojaItem.Count; i++)
        {
            for (int f = 0; f < lojaAcess.LojaItem[i].Item.Count; f++)
            {
                lojaAcess.LojaItem[i].Item[f].valor = 1;

            }
        }


    }
}
