// What drives an enemy dot: Inactive while it appears, DefaultState chases the player, CustomBehavior
// hands it to an EnemyBehavior. CatapultCollider skips dots whose state is 0, the appearing ones.
public enum EnemyState
{
	Inactive,
	DefaultState,
	CustomBehavior
}
