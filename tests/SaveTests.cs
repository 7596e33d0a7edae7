/*
 * Checks that UGC2 writes playerInfo.dat to the folder from Play.Fresh and that the next UGC2
 * added reads it back. A file cut in half leaves the defaults in place and the hand positions
 * still built. A file holding another serialized type makes Load throw SerializationException.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SaveTests
{
    [Fact]
    public void PlayerDataSurvivesSaveAndLoad()
    {
        string data = Play.Fresh();
        var first = new GameObject("manager").AddComponent<UGC2>();
        Assert.Equal(1000, first.coin);
        Assert.Equal(1, first.level);
        Assert.Equal("Username", first.userName);

        first.coin = 4321;
        first.userName = "Ann";
        first.selectedDeck = 3;
        first.Save();
        Assert.True(File.Exists(Path.Combine(data, "playerInfo.dat")));
        Object.Destroy(first.gameObject);
        // The frame finishes the destroy, so the second manager becomes UGC2.Instance and reads
        // the saved file.
        Engine.Frame();

        var second = new GameObject("manager").AddComponent<UGC2>();
        Assert.Same(second, UGC2.Instance);
        Assert.Equal(4321, second.coin);
        Assert.Equal("Ann", second.userName);
        Assert.Equal(3, second.selectedDeck);

        // A save cut short (the app killed while saving): the defaults stay and the table's layout is still built.
        string path = Path.Combine(data, "playerInfo.dat");
        byte[] saved = File.ReadAllBytes(path);
        // Keeping only the first half of the bytes imitates a write that stopped partway.
        File.WriteAllBytes(path, saved[..(saved.Length / 2)]);
        Object.Destroy(second.gameObject);
        Engine.Frame();
        var third = new GameObject("manager").AddComponent<UGC2>();
        Assert.Equal(1000, third.coin);
        Assert.Equal(12, third.handPos.Count);
    }

    [Fact]
    public void PlayerFileOfAnotherTypeIsRefused()
    {
        string data = Play.Fresh();
        var manager = new GameObject("manager").AddComponent<UGC2>();
        using (FileStream file = File.Create(Path.Combine(data, "playerInfo.dat")))
            new BinaryFormatter().Serialize(file, new List<string> { "not player data" });
        Assert.Throws<SerializationException>(() => manager.Load());
    }
}
