/// <summary>
/// The weapon a kill counter or a pick-up stands for.
/// </summary>
public enum WeaponCounterType
{
	Nuke,
	MagicMissile,
	DeathLaser,
	Brimstone,
	DotBombBoss,
	Laser
}
