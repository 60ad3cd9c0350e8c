/// <summary>
/// One weapon. Each of its four stats has a level starting at 0 and a value per level; upPrice[i]
/// is the price of taking any stat from level i to level i + 1.
/// </summary>
public class Weapon
{
    public string WeaponName;
    public int Price;
    public bool Locked;
    public bool Equ;

    public int AccuracyLevel;
    public int DamageLevel;
    public int FireRateLevel;
    public int MagazineSizeLevel;

    private float[] accuracy;
    private float[] damage;
    // Seconds between shots: smaller is better.
    private float[] fireRate;
    private int[] magazineSize;
    private int[] upPrice;

    public Weapon(string weaponName, int price, float[] accuracy, float[] damage, float[] fireRate, int[] magazineSize, int[] upPrice)
    {
        WeaponName = weaponName;
        Price = price;
        this.accuracy = accuracy;
        this.damage = damage;
        this.fireRate = fireRate;
        this.magazineSize = magazineSize;
        this.upPrice = upPrice;
    }

    public float CurrentAccuracy { get { return accuracy[AccuracyLevel]; } }
    public float CurrentDamage { get { return damage[DamageLevel]; } }
    public float CurrentFireRate { get { return fireRate[FireRateLevel]; } }
    public int CurrentMagazineSize { get { return magazineSize[MagazineSizeLevel]; } }

    public bool AccuracyMax { get { return AccuracyLevel == upPrice.Length; } }
    public bool DamageMax { get { return DamageLevel == upPrice.Length; } }
    public bool FireRateMax { get { return FireRateLevel == upPrice.Length; } }
    public bool MagazineSizeMax { get { return MagazineSizeLevel == upPrice.Length; } }
    public bool AllMax { get { return AccuracyMax && DamageMax && FireRateMax && MagazineSizeMax; } }

    public int NextAccuracyPrice { get { return upPrice[AccuracyLevel]; } }
    public int NextDamagePrice { get { return upPrice[DamageLevel]; } }
    public int NextFireRatePrice { get { return upPrice[FireRateLevel]; } }
    public int NextMagazineSizePrice { get { return upPrice[MagazineSizeLevel]; } }

    /// <summary>
    /// The price of taking every stat to its last level from where it is.
    /// </summary>
    public int UpMaxPrice
    {
        get { return PriceToMax(AccuracyLevel) + PriceToMax(DamageLevel) + PriceToMax(FireRateLevel) + PriceToMax(MagazineSizeLevel); }
    }

    public void UpToMax()
    {
        AccuracyLevel = DamageLevel = FireRateLevel = MagazineSizeLevel = upPrice.Length;
    }

    private int PriceToMax(int level)
    {
        int price = 0;
        for (int i = level; i < upPrice.Length; i++)
        {
            price += upPrice[i];
        }
        return price;
    }
}
