/*
 * Keeps a fixed number of pick-ups in play. Start fills the level at random points inside the
 * tagged world boundary, and Update tops it up while no boss is alive. Prefabs are drawn from a
 * shuffled deck built from probabilities, so each full cycle of draws matches the listed shares
 * exactly.
 */
using UnityEngine;
using System.Collections.Generic;

public class PickUpManager : MonoBehaviour {
	
	/// <summary>
	/// This count is static so that PickUp.Pop can lower it.
	/// </summary>
	public static int CURRENT_PICKUP_COUNT;
	public GameType gameType;
	public int numberOfPickUps;
	
	public List<GameObject> validPickUpPrefabs;

	//probabilities in this list should sum to 100 (percent)
	public List<int> probabilities;
	
	public List<GameObject> replacementPickUpPrefabs;
	
	
	private List<int> deck;
	private WorldBoundary boundary;
	
	// Use this for initialization
	void Start () {
		deck = new List<int>();
		GenerateDeck();
		
		CURRENT_PICKUP_COUNT = 0;
		
		boundary = GameObject.FindGameObjectWithTag("worldBounds").GetComponent<WorldBoundary>();
		
		for (int i = 0; i < numberOfPickUps; i++)
		{
			SpawnPickUp();
		}
	}
	
	public void SpawnPickUp()
	{
		Vector3 randomPosition = boundary.GetRandomPositionInBoundary();

		int index = GetRandomPickUpFromDeck();
		
		GameObject prefab = GetValidPickUpPrefab(index);	
		
		Instantiate(prefab, randomPosition, Quaternion.identity);
		CURRENT_PICKUP_COUNT++;
	}
	
	private GameObject GetValidPickUpPrefab(int index)
	{
		// non-boss spawn handling
		return validPickUpPrefabs[index];
	}
	
	void Update()
	{
		if (CURRENT_PICKUP_COUNT < numberOfPickUps 
			&& BossSpawnHandler.BOSS_COUNT == 0)
		{
			while (CURRENT_PICKUP_COUNT != numberOfPickUps)
				SpawnPickUp();
		}
	}
	
	int GetRandomPickUpFromDeck()
	{
		int toReturn = deck[0];
		deck.RemoveAt(0);
		if ( deck.Count == 0 )
		{
			GenerateDeck();
		}
		return toReturn;
	}	
	
	/// <summary>
	/// Each prefab index i goes into the deck probabilities[i] times. With [70, 30], the deck holds
	/// seventy 0s and thirty 1s, and GetRandomPickUpFromDeck rebuilds it after the hundredth draw.
	/// </summary>
	void GenerateDeck()
	{
		//remove existing items in the deck
		deck.Clear();
		
		//parse probabilities list and generate unshuffled deck
		for (int i = 0; i < probabilities.Count; i++)
		{
			int numToAdd = probabilities[i];
			for (int j = 0; j < numToAdd; j++)
				deck.Add(i);
		}
		
		//shuffle the deck
		GameUtils.Shuffle(deck);
	}
}
