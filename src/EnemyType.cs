/// <summary>
/// The kinds of enemy; spawn points pick a pool by it and direction markers match it.
/// </summary>
public enum EnemyType
{
    /// <summary>
    /// Stored as its int in inspector fields, so add new kinds only at the end.
    /// </summary>
    BaseballMan,
    Dog,
    DartMan,
    BoxingMan,
    Bat,
    Pastor,
    MartialGuy,
    GunSoldier,
    JumpingGuy,
    Lion,
    Bird,
    BigGunSoldier
}
