/// <summary>
/// Data for a placed building: its Id into Construcoes, ValorGanhar and the frente flag, all set by
/// BottonCompra.Comprar.
/// </summary>
public interface ILoja
{
    int Id { get; set; }
    int ValorGanhar { get; set; }
    bool frente { get; set; }
}
