/// <summary>
/// One text in every language; Traducoes.IdiomaIndex picks the one shown.
/// </summary>
[System.Serializable]
public class IdiomaManager
{
    public string[] Idioma;
}
