// The phases of a boss encounter's intro, in the order BossEncounterSpawner runs them.
public enum EncounterState
{
	fadeIn,
	dramaticPause,
	dramaticPause2,
	fadeOut,
	bossIntro
}
