using UnityEngine;
using Xunit;

public class GamePlayTests
{
    [Fact]
    public void LevelSetUpPutsTheChosenCarAtTheLevelsSpawnPointWithTheFirstGroupOpen()
    {
        Play.Level(2, vehicle: 2);
        var manager = GamePlayManager.instance;
        var car = manager.vehicleList[1];
        var spawn = manager.spawn_Points_Holder.transform;
        Assert.True(car.gameObject.activeSelf);
        Assert.False(manager.vehicleList[0].gameObject.activeSelf);
        Assert.Equal(spawn.GetChild(1).position, car.position);
        Assert.Equal(spawn.GetChild(1).rotation, car.rotation);
        for (int i = 0; i < spawn.childCount; i++)
        {
            Assert.Equal(i == 1, spawn.GetChild(i).gameObject.activeSelf);
            Assert.Equal(i == 1, manager.parking_Points_Holder.transform.GetChild(i).gameObject.activeSelf);
            Assert.Equal(i == 0, manager.checkPoints_Holder.transform.GetChild(i).gameObject.activeSelf);
        }
    }
}
