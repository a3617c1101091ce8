/// <summary>
/// PlayerPrefs keys and weapon tags.
/// </summary>
public static class KeySave
{
    /// <summary>
    /// OldDay holds the last claim date as year × 10000 + month × 100 + day, and NumDay holds the
    /// last claimed day of the seven, as the reward tests check.
    /// </summary>
    public const string OldDay = "OldDay";
    public const string NumDay = "NumDay";
    public const string BestScore = "BestScore";
    public const string Gold = "Gold";

    public const string WeapondsHeroes = "WeapondsHeroes";
    public const string WeapondsEnemy = "WeapondsEnemy";
    public const string WeapondsNull = "WeapondsNull";
}
