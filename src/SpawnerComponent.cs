using TinyJSON;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns prefabs in order from a list of gates, each gate moving on after spawnCount units.
/// </summary>
public class SpawnerComponent : MonoBehaviour
{
	[System.Serializable]
	public class SpawnerGate
	{
		public bool loopSpawnList = false;
		public bool shuffleList = false;
		public int spawnCount;
		public bool checkpointGate = false;
		public List<SpawnerDataEntry> spawnList;
		
		private int spawnedUnits = 0;
		
		public int SpawnedUnits
		{
			get { return spawnedUnits; }
			set { spawnedUnits = value; }
		}
	}
	
	[System.Serializable]
	public class SpawnerDataEntry
	{
		public GameObject prefab;
		public float delayTilNextPrefab = 1.0f;
	}
	
	public List<SpawnerGate> gateList;
	public float initialDelay = 1.0f;
	
	private float timeTilNextSpawn = 0.0f;
	private int currentGateIndex = 0;
	private int currentIndex = 0;
	
	// Prevent impropper respawning and index error by detecting a checkpointed spawner
	private bool isCheckpointedSpawner = false;
	
	/// <summary>
	/// Cached once so DeserializeFromJSON knows whether there is a checkpoint to search back to.
	/// </summary>
	void Awake()
	{
		isCheckpointedSpawner = false;
		foreach(SpawnerGate gate in gateList)
		{
			if(gate.checkpointGate)
			{
				isCheckpointedSpawner = true;
				break;
			}
		}
	}
	
	void Start()
	{
		timeTilNextSpawn = initialDelay;
		
		// Shuffle Initial List
		SpawnerGate initialGate = gateList[currentGateIndex];
		List<SpawnerDataEntry> initialList = gateList[currentGateIndex].spawnList;
		if(initialGate.shuffleList)
		{
			// Only the first gate is shuffled here; later gates are shuffled only when their list
			// loops.
			GameUtils.Shuffle(initialList);
		}
	}
	
	void Update() 
	{
		timeTilNextSpawn -= TimeManager.deltaTime;
		
		if(timeTilNextSpawn <= 0.0f)
		{
			SpawnItem();
			// Uses the delay of the item just spawned, read before the index moves.
			timeTilNextSpawn = gateList[currentGateIndex].spawnList[currentIndex].delayTilNextPrefab;
			MoveToNextItem();
		}
	}
	
	private void SpawnItem()
	{
		GameObject itemToSpawn = gateList[currentGateIndex].spawnList[currentIndex].prefab;
		Object.Instantiate(itemToSpawn);
		gateList[currentGateIndex].SpawnedUnits++;
	}
	
	private void MoveToNextItem()
	{
		//Select Next Gate
		if(gateList[currentGateIndex].SpawnedUnits >= gateList[currentGateIndex].spawnCount)
		{
			currentGateIndex++;
			
			//Prevent index errors
			if(currentGateIndex >= gateList.Count)
			{
				// Stays on the last gate once all gates are done, so it keeps spawning from that
				// gate.
				currentGateIndex = gateList.Count - 1;
			}
			currentIndex = 0;
			
			SpawnerGate currentGate = gateList[currentGateIndex];
			currentGate.SpawnedUnits = 0;
		}
		
		//Select index inside gate
		else
		{
			currentIndex++;
			
			SpawnerGate gate = gateList[currentGateIndex];
			List<SpawnerDataEntry> list = gateList[currentGateIndex].spawnList;
			if(currentIndex >= list.Count)
			{
				if(gate.loopSpawnList)
				{
					currentIndex = 0;
					if(gate.shuffleList)
					{
						GameUtils.Shuffle(list);
					}
				}
				else
				{
					// Without looping, the last entry repeats until spawnCount is reached.
					currentIndex = list.Count - 1;
				}
			}
		}
	}

	public void AdvanceToNextGate(float delay)
	{
		timeTilNextSpawn = delay;
		
		currentGateIndex++;
		
		//Prevent index errors
		if(currentGateIndex >= gateList.Count)
		{
			currentGateIndex = gateList.Count - 1;
		}
		currentIndex = 0;
		
		SpawnerGate currentGate = gateList[currentGateIndex];
		currentGate.SpawnedUnits = 0;
	}

	public IDictionary SerializeToJSON()
	{
		Dictionary<string, int> table = new Dictionary<string, int>()
		{
			{"gateIndex", currentGateIndex},
			{"spawnIndex", currentIndex},
			{"spawnedUnits", gateList[currentGateIndex].SpawnedUnits}
		};
		
		return table;
	}

	public void DeserializeFromJSON(Variant table)
	{
		// Throws if gateIndex or spawnIndex is missing; spawnedUnits is optional and defaults to
		// 0.
		currentGateIndex = (int)table["gateIndex"];
		currentIndex = (int)table["spawnIndex"];
		
		int savedSpawnedUnitCount = 0;
		if(table.ContainsKey("spawnedUnits"))
		{
			savedSpawnedUnitCount = (int)table["spawnedUnits"];
		}
		
		// Loading on a checkpoint gate resumes at the gate after it, so the last gate must not be
		// a checkpoint or the index goes out of range.
		if(gateList[currentGateIndex].checkpointGate)
		{
			// Advance to next checkpoint;
			currentGateIndex++;
			currentIndex = 0;
			savedSpawnedUnitCount = 0;
			
		}
		else if(!gateList[currentGateIndex].checkpointGate && isCheckpointedSpawner)
		{
			// Search backwards to find nearest checkpoint for selection of next level's spawn list
			// With no checkpoint before the saved gate the search ends below the first gate, so the
			// spawner resumes at the first gate.
			while(currentGateIndex >= 0 && gateList[currentGateIndex].checkpointGate == false)
			{
				currentGateIndex--;
			}
			currentGateIndex++;
			currentIndex = 0;
			savedSpawnedUnitCount = 0;
		}
		// Set on the gate the load resumes at, so a restarted gate counts from zero.
		gateList[currentGateIndex].SpawnedUnits = savedSpawnedUnitCount;
	}
}
