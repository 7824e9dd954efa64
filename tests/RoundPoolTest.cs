/*
 * Exercises the object pool through the Pool helper, which gives each test one prefab buffered
 * once. The first test takes a death animation from the pool, lets its time to live run out so it
 * goes back, and then takes it again. The second test pauses the game clock and runs destroyers
 * that count real time and game time.
 */
using UnityEngine;
using Xunit;

// Pooled effects come back to the pool and are reused; countdown digits expire in real time while paused.
public class RoundPoolTest : GameTest
{
	static ObjectPool Pool(GameObject prefab)
	{
		ObjectPool pool = new GameObject("Pool").AddComponent<ObjectPool>();
		pool.objectPrefabs = new[] { prefab };
		// With one object buffered per prefab, a strict request made after the single DotDeath has
		// been handed out finds nothing and returns null.
		pool.amountToBuffer = new[] { 1 };
		return pool;
	}

	[Fact]
	public void DeathAnimReturnsToPoolAndIsReused()
	{
		Engine.RegisterPrefab("DotDeath", () => { GameObject g = new GameObject("DotDeath"); g.AddComponent<DotDeathAnim>().timeToLive = 0.5f; return g; });
		ObjectPool pool = Pool(Engine.Prefab("DotDeath"));
		Run(0.1f);
		GameObject first = ObjectPool.instance.GetObjectForType("DotDeath", true);
		Assert.True(first.activeSelf);
		Assert.Null(pool.GetObjectForType("DotDeath", true));
		// One second is longer than the 0.5 second time to live, so the animation switches itself
		// off and goes back into the pool.
		Run(1);
		Assert.False(first.activeSelf);
		Assert.True(pool.ObjectAlreadyPooled(first));
		// Without the strict flag, an empty pool makes a new object, and that object keeps the
		// prefab's name with no "(Clone)" suffix.
		Assert.Same(first, pool.GetObjectForType("DotDeath"));
		GameObject second = pool.GetObjectForType("DotDeath");
		Assert.NotSame(first, second);
		Assert.Equal("DotDeath", second.name);
		// A GameObject that matches no prefab is refused, and no pool type is made for its name.
		Assert.False(pool.PoolObject(new GameObject("Stranger")));
		Assert.Null(pool.GetObjectForType("Stranger"));
	}

	[Fact]
	public void CountdownDigitsExpireInRealTimeWhilePaused()
	{
		Pool(new GameObject("Other"));
		DestroyObjectAfterElapsedTime real = new GameObject("3").AddComponent<DestroyObjectAfterElapsedTime>();
		DestroyObjectAfterElapsedTime game = new GameObject("2").AddComponent<DestroyObjectAfterElapsedTime>();
		real.useRealTimescale = true;
		TimeManager.Pause();
		// For these 1.5 seconds only the destroyer set to real time counts down, because the game
		// clock stands still; Unity's overloaded == is true once an object is destroyed.
		Run(1.5f);
		TimeManager.Unpause();
		Assert.True(real == null);
		Assert.False(game == null);
		Run(1.5f);
		Assert.True(game == null);
	}
}
