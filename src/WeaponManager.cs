using System.Collections.Generic;

/// <summary>
/// The weapons, the one shown and the equipped ones.
/// </summary>
public class WeaponManager
{
    public static WeaponManager Instance = new WeaponManager();

    // Accuracy to 10, damage to 100, seconds between shots, magazine to 50; then the level prices.
    public List<Weapon> weaponList = new List<Weapon>
    {
        new Weapon("Rifle", 0, new[] { 5f, 6f, 7f, 8f }, new[] { 30f, 40f, 50f, 60f }, new[] { 0.1f, 0.09f, 0.08f, 0.07f }, new[] { 30, 33, 36, 40 }, new[] { 100, 200, 400 }),
        new Weapon("SMG", 600, new[] { 4f, 5f, 6f, 7f }, new[] { 20f, 25f, 30f, 35f }, new[] { 0.07f, 0.065f, 0.06f, 0.05f }, new[] { 35, 40, 45, 50 }, new[] { 150, 300, 500 }) { Locked = true },
        new Weapon("Shotgun", 400, new[] { 3f, 4f, 5f, 6f }, new[] { 70f, 80f, 90f, 100f }, new[] { 0.5f, 0.45f, 0.4f, 0.35f }, new[] { 6, 8, 10, 12 }, new[] { 150, 300, 500 }) { Locked = true },
        new Weapon("Sniper", 3000, new[] { 8f, 9f, 9.5f, 10f }, new[] { 80f, 90f, 95f, 100f }, new[] { 1f, 0.9f, 0.8f, 0.7f }, new[] { 5, 6, 8, 10 }, new[] { 300, 600, 1000 }) { Locked = true },
    };
    public Weapon CurrentWeapon;
    // The equipped weapons, the earliest first.
    public Queue<Weapon> equWeapons = new Queue<Weapon>();

    public WeaponManager()
    {
        CurrentWeapon = weaponList[0];
        CurrentWeapon.Equ = true;
        equWeapons.Enqueue(CurrentWeapon);
    }
}
