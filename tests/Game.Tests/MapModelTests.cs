/*
 * Tests the map model's grid rules against the seed layout in the class summary. The rules cover
 * bounds, building footprints at the border, overlaps with a slot whitelist, and the nearest free
 * spot search. The last test checks which slot changes are announced. The IsBuildable arguments
 * read as x, height, z, size, whitelist and building type.
 */
using System.Collections.Generic;
using RagnaCycle;
using UnityEngine;
using Xunit;

/// <summary>
/// The grid rules on the seed's map: 20 x 56 cells, x from -10 to 9; the headquarters (3 x 3) from (-1, 27), the
/// barracks (2 x 2) from (-7, 22), a turret (2 x 2) from (4, 32) and a wall (1 x 1) at (5, 24).
/// </summary>
public class MapModelTests : EngineTest
{
    private readonly MapModel map;

    public MapModelTests()
    {
        StartGame();
        map = Resolve<MapModel>();
    }

    [Fact]
    public void BoundsHoldFromTheFirstToTheLastCell()
    {
        Assert.True(map.IsInBounds(new Vector2(-10, 0)));
        Assert.True(map.IsInBounds(new Vector2(9, 55)));
        // Half a cell past the first column or the last row is already out of bounds.
        Assert.False(map.IsInBounds(new Vector2(-10.5f, 3)));
        Assert.False(map.IsInBounds(new Vector2(0, 55.5f)));
    }

    [Fact]
    public void AFootprintMustStayOnTheMapAndOffTheBorderUnlessAWall()
    {
        Assert.True(map.IsBuildable(-9, 0.5f, 1, 2, null, BuildingType.Defense));
        // A defense may not touch the border column x = −10, but a wall may.
        Assert.False(map.IsBuildable(-10, 0.5f, 1, 2, null, BuildingType.Defense));
        Assert.True(map.IsBuildable(-10, 0.5f, 0, 1, null, BuildingType.Wall));
        // A 2-wide footprint at x = 8 covers x = 8 and 9, which reaches the border column. For a
        // wall at x = 9, it runs off the map.
        Assert.False(map.IsBuildable(8, 0.5f, 10, 2, null, BuildingType.Defense));
        Assert.False(map.IsBuildable(9, 0.5f, 10, 2, null, BuildingType.Wall));
    }

    [Fact]
    public void AFootprintMayNotOverlapAnotherSlotUnlessWhitelisted()
    {
        // At (1, 29) a 2 × 2 footprint takes cell (1, 29) from the headquarters, which covers x −1
        // to 1 and z 27 to 29.
        Assert.False(map.IsBuildable(1, 0.5f, 29, 2, null, BuildingType.Defense));
        Assert.True(map.IsBuildable(2, 0.5f, 29, 2, null, BuildingType.Defense));
        Assert.True(map.IsBuildable(-1, 0.5f, 30, 2, null, BuildingType.Defense));
        // Whitelisting slot 3 does not help here: the footprint covers x 4–5 and z 23–24, which
        // includes the wall's cell (5, 24).
        Assert.False(map.IsBuildable(4, 0.5f, 23, 2, new List<int> { 3 }, BuildingType.Defense));
        // This spot overlaps the turret at (4, 32), so the whitelisted slot 3 must be that turret.
        Assert.True(map.IsBuildable(3, 0.5f, 31, 2, new List<int> { 3 }, BuildingType.Defense));
        // A building's centre stands for its corner cell.
        Assert.Equal(map.IsBuildable(1, 0.5f, 29, 2, null, BuildingType.Defense), map.IsBuildable(1.5f, 0.5f, 29.5f, 2, null, BuildingType.Defense));
        Assert.Equal(map.IsBuildable(2, 0.5f, 29, 2, null, BuildingType.Defense), map.IsBuildable(2.5f, 0.5f, 29.5f, 2, null, BuildingType.Defense));
    }

    [Fact]
    public void TheFreePositionNearestToAPointIsFoundOrNoneWhenTheMapIsFull()
    {
        // The point lies inside the headquarters, so the search returns a free 2 × 2 spot beside
        // it.
        Assert.True(map.ComputeBuildablePosition(2, new Vector3(0, 20, 28), BuildingType.Defense, out var position));
        Assert.Equal(new Vector3(-3, 0.5f, 27), position);
        Assert.True(map.ComputeBuildablePosition(1, new Vector3(-20, 0, -20), BuildingType.Wall, out position));
        // A wall may touch the border, so a point far outside the map clamps to the corner cell
        // (−10, 0).
        Assert.Equal(new Vector3(-10, 0.5f, 0), position);
        // A size of 60 does not fit the 56-row map, so no spot is found.
        Assert.False(map.ComputeBuildablePosition(60, Vector3.zero, BuildingType.Wall, out position));
    }

    [Fact]
    public void ANewSlotIsAnnouncedAnUpdatedOneIsNot()
    {
        var created = new List<int>();
        var signal = Resolve<RagnaCycle.ModelSignal.MapModelSlotCreateSlotSignal>();
        signal += slot => created.Add(slot.Id);
        // Slot 3 already exists, so moving it to (6, 40) sends no signal. It also frees the
        // turret's old cells, as the last assert shows.
        map.CreateOrUpdateSlot(new SlotVO { Id = 3, BuildingId = 4, GetX = 6, GetZ = 40 });
        map.CreateOrUpdateSlot(new SlotVO { Id = 7, BuildingId = 2, GetX = 0, GetZ = 5 });
        Assert.Equal(new[] { 7 }, created);
        Assert.True(map.IsBuildable(4, 0.5f, 32, 2, null, BuildingType.Defense));
    }
}
