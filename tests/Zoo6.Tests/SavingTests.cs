using System.IO;
using UnityEngine;
using Xunit;

public class SavingTests : Game
{
	[Fact]
	public void F1_SerializationRoundTripAndCorruptFileIsDropped()
	{
		var info = new LeaderboardInfo("ann", 120, "120");
		Serialization.save("board", info);
		var into = new LeaderboardInfo();
		Assert.True(Serialization.read("board", into));
		Assert.Equal("ann", into.name);
		Assert.Equal(120, into.score);

		string file = Path.Combine(Application.persistentDataPath, "board.xml");
		File.WriteAllText(file, "<not xml");
		Assert.Null(Serialization.read<LeaderboardInfo>("board"));
		Assert.False(File.Exists(file));
	}
}
