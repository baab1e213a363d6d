/*
 * LevelTotem pairs a level, a prefab and a remaining spawn count; PlayerData copies money and
 * plasma from FinancasePlasma.
 */
using UnityEngine;

[System.Serializable]
public class LevelTotem{
    public int Level;
    public GameObject personagem;
    public int quantidade;
}

[System.Serializable]
public class PlayerData
{
    public int dinheiro;
    public int plasma;
    public PlayerData (FinancasePlasma player)
    {
        dinheiro = player.dinheiroAtual;
        plasma = player.plasma;
    }
}
