using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shop's lists of items, one ConfiguracaoLoja each.
/// </summary>
public class Loja : MonoBehaviour
{
    public List<ConfiguracaoLoja> LojaItem = new List<ConfiguracaoLoja>();
}
