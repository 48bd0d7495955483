using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SpawnerTests
{
	[Fact]
	public void ScrapSpawnerKeepsTenPiecesAndRefillsAFreedSlot()
	{
		EngineHost.Reset();
		Random.InitState(1);
		var player = new GameObject("Player") { tag = "Player" };
		var spawner = player.AddComponent<ScrapSpawner>();
		spawner.scrap1 = spawner.scrap2 = spawner.scrap3 = spawner.scrap4 = spawner.scrap5 = EngineHost.Prefab("Scrap", "Scrap");

		EngineHost.Frames(15);
		Assert.Equal(10, GameObject.FindGameObjectsWithTag("Scrap").Length);

		spawner.countReduce();
		EngineHost.Frames(2);
		Assert.Equal(11, GameObject.FindGameObjectsWithTag("Scrap").Length);
		Assert.Empty(EngineHost.Errors);
	}
}
