/*
 * Serializable inspector container holding one list of store item definitions.
 */
using System.Collections.Generic;

[System.Serializable]
public class ConfiguracaoLoja  {

    public List<StoreInventory> Item = new List<StoreInventory>();

}
