using System;

/// <summary>
/// The player's coins, medikits and grenades. Nothing is saved between runs.
/// </summary>
public class PlayerManager
{
    public static PlayerManager Instance = new PlayerManager();

    public int Coins = 1000;
    public int Medikit;
    public int Grenade;
    // The day of the last daily sign-in.
    public DateTime SignDay;

    /// <summary>
    /// Takes the price and returns true only when there are enough coins. Otherwise nothing changes.
    /// </summary>
    public bool GetCoins(int price)
    {
        if (Coins < price)
        {
            return false;
        }
        Coins -= price;
        return true;
    }

    public void AddCoins(int coins)
    {
        Coins += coins;
    }

    public void AddMedikit(int count)
    {
        Medikit += count;
    }

    public void AddGrenade(int count)
    {
        Grenade += count;
    }
}
