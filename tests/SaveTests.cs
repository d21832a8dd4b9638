using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
    [Fact]
    public void SaveThenAFreshLoadReadsTheProgressBack()
    {
        PlayerPrefs.DeleteAll();
        var saved = new GameObject("Save").AddComponent<SaveLoad>();
        saved.Progress = new SaveLoad.SaveData { SupporPoints = 325, UnlockLevels = 2, ArmasSoldadoGuardado = new[] { 1, 0, 1 } };
        saved.Save();

        var fresh = new GameObject("Save").AddComponent<SaveLoad>();
        fresh.Load();

        Assert.Equal(325, fresh.Progress.SupporPoints);
        Assert.Equal(2, fresh.Progress.UnlockLevels);
        Assert.Equal(new[] { 1, 0, 1 }, fresh.Progress.ArmasSoldadoGuardado);
    }
}
