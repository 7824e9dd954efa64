// The phases of the planet cracker: Intro (satellite scene), Cracking (the beam), Outro.
public enum PlanetCrackerStates
{
	Intro,
	Cracking,
	Outro
}
