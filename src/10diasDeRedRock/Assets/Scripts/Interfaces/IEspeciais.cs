/// <summary>
/// Interface declaring a single parameterless method, IndicarLoja.
/// </summary>
public interface IEspeciais
{
    void IndicarLoja();
}
