/*
 * Serializable description of one store item. It holds display sprites, a click event, prices in
 * two currencies with promotion and discount settings, and one attribute that it changes by valor.
 */
using UnityEngine;
using UnityEngine.UI;

public enum AtributoItem { Ataque, Defesa, Velocidade}

[System.Serializable]
public class StoreInventory 
{
	public string[] ItemName;
	public Sprite ItemSprite,itemRarity,itemCollection;
	public Button.ButtonClickedEvent itemEvent;

	[Header("Configuração de Compra")]
	public bool isDefault;
	public bool Promocional;
	public int Desconto;
	public int Preco_Ouro, Preco_Dinheiro;

	public bool isFree;
	public Sprite ImagemAlternativa;

	[Header("Configuracao de atributos")]
	public AtributoItem tipoDeMudanca;
	public int valor;
}
