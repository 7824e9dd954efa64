// The phases of the planet cracker weapon.
public enum PlanetCrackerStates
{
	Intro,
	Cracking,
	Outro
}
