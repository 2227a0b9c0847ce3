/*
 * Checks the line and box views of the CHICKEN and SAMBA games. Each test dispatches flicker
 * events that carry a win-line record, then reads which sprites are enabled, their sprite names,
 * colours and amount texts. The Win helper builds records through Scene.Line from a win type, a
 * line number, an amount and the cells. It also sets the first win cell to the first given cell,
 * and the SAMBA boxes use that cell to place the amount.
 */
using GamesEvent;
using GameWebSocketServer;
using LineEvent;
using UnityEngine;
using Xunit;

/// <summary>
/// Win lines and line boxes of both games.
/// </summary>
public class LineTests
{
    /// <summary>
    /// Each cell is a pair; the SAMBA box for the pair {a, b} is named Box_ab. At least one cell is
    /// required, since cells[0] is read.
    /// </summary>
    private static ServerResponseWinLineDetail Win(int winType, int lineNo, double amount, params int[][] cells)
    {
        ServerResponseWinLineDetail win = Scene.Line(winType, lineNo, 3, 10, cells);
        win.winLineAmount = amount;
        win.firstWinSymbolIndex = cells[0];
        return win;
    }

    private static bool Lit(string name)
    {
        return Start.Part<SpriteRenderer>(name).enabled;
    }

    [Fact]
    public void Chicken_lines_light_only_wins_that_are_not_line_wins_with_the_sprite_of_the_count()
    {
        Start.Game(GameContext.CHICKEN);
        Scene.Lines();

        // In CHICKEN a type 0 win counts as a line win, so the all-the-time flicker leaves Line_3
        // off.
        Scene.Dispatcher.Dispatch(LineEvents.FLICKER_ALL_THE_TIME, Win(0, 3, 40, new[] { 0, 1 }, new[] { 1, 1 }, new[] { 2, 1 }));
        Assert.False(Lit("Line_3"));

        // A type 1 win lights its line with a sprite named after the cell count (three cells give
        // green_3) and shows the amount with a thousands separator.
        Scene.Dispatcher.Dispatch(LineEvents.FLICKER_ONE_TIME, Win(1, 2, 1500, new[] { 0, 0 }, new[] { 2, 1 }, new[] { 4, 2 }));
        Assert.True(Lit("Line_2"));
        Assert.Equal("green_3", Start.SpriteName("Line_2"));
        Assert.Equal("1,500", Start.Text("Line_2/amount"));
        Assert.False(Lit("Line_3"));
    }

    [Fact]
    public void Chicken_line_box_flashes_its_amount_and_colour_for_a_line_win_on_its_own_line()
    {
        Start.Game(GameContext.CHICKEN);
        Scene.Lines();

        Scene.Dispatcher.Dispatch(LineEvents.FLICKER_THREE_TIME, Win(0, 3, 1234, new[] { 0, 1 }, new[] { 1, 1 }, new[] { 2, 1 }));

        Assert.True(Lit("Line_Box_3"));
        Assert.Equal("1,234", Start.Text("Line_Box_3/amount"));
        Assert.Equal(new LineData().getLineColorByLineNum(3), Start.Part<SpriteRenderer>("Line_Box_3").color);
        Assert.Equal("54FlickerLine", Start.Part<Animation>("Line_Box_3").playing);
        Assert.False(Lit("Line_Box_4"));

        Scene.Dispatcher.Dispatch(LineEvents.FLICKER_THREE_TIME, Win(1, 4, 50, new[] { 0, 0 }));
        Assert.True(Lit("Line_Box_3"));
        Assert.False(Lit("Line_Box_4"));
    }

    [Fact]
    public void Samba_lines_show_the_selected_lines_on_change_line_hide_them_on_spin_and_light_line_wins()
    {
        Start.Game(GameContext.SAMBA);
        Scene.Get<IGameData>().lineIndex = 2;
        Scene.Lines();

        Scene.Dispatcher.Dispatch(GameEvents.CHANGE_LINE);
        Assert.True(Lit("Line_0") && Lit("Line_2"));
        Assert.False(Lit("Line_3"));
        Assert.Equal("red_1", Start.SpriteName("Line_0"));
        Assert.False(Start.Part<MeshRenderer>("Line_1/num").enabled);
        Assert.True(Start.Part<MeshRenderer>("Line_2/num").enabled);
        Assert.Equal("3", Start.Text("Line_2/num"));

        Scene.Get<IGameData>().lineIndex = 1;
        Scene.Dispatcher.Dispatch(GameEvents.CHANGE_LINE);
        Assert.True(Lit("Line_1") && Start.Part<MeshRenderer>("Line_1/num").enabled);
        Assert.False(Lit("Line_2") || Start.Part<MeshRenderer>("Line_2/num").enabled);

        // SPIN hides every selected line.
        Scene.Dispatcher.Dispatch(GameEvents.SPIN);
        Assert.False(Lit("Line_0") || Lit("Line_2"));

        Scene.Dispatcher.Dispatch(LineEvents.FLICKER_ALL_THE_TIME, Win(0, 4, 40, new[] { 0, 0 }, new[] { 1, 1 }, new[] { 2, 2 }, new[] { 3, 1 }));
        Assert.True(Lit("Line_4"));
        Assert.Equal("purple_4", Start.SpriteName("Line_4"));
        Assert.Equal("40", Start.Text("Line_4/amount"));
    }

    [Fact]
    public void Samba_cell_boxes_flash_for_the_cells_of_a_line_win_with_the_amount_on_the_first()
    {
        Start.Game(GameContext.SAMBA);
        Scene.Lines();

        // A type 0 win lights one box per cell. Only the box of the first win cell carries the
        // amount; the others get an empty text.
        Scene.Dispatcher.Dispatch(LineEvents.FLICKER_ONE_TIME, Win(0, 1, 75, new[] { 0, 0 }, new[] { 1, 1 }, new[] { 2, 0 }));

        Assert.True(Lit("Box_00") && Lit("Box_11") && Lit("Box_20"));
        Assert.False(Lit("Box_01") || Lit("Box_10"));
        Assert.Equal("75", Start.Text("Box_00/amount"));
        Assert.Equal(string.Empty, Start.Text("Box_11/amount"));

        // A type 1 win lights no box and does not clear the boxes already lit.
        Scene.Dispatcher.Dispatch(LineEvents.FLICKER_ONE_TIME, Win(1, 1, 75, new[] { 3, 0 }));
        Assert.True(Lit("Box_00"));
        Assert.False(Lit("Box_30"));
    }

    [Fact]
    public void After_its_limit_of_flickers_the_first_symbols_line_sends_three_time_done()
    {
        Start.Game(GameContext.SAMBA);
        Scene.Lines();
        var sent = Start.Record(LineEvents.FLICKER_THREE_TIME_DONE);

        // Line_6 and Box_02, the first cell's box, each end on their third flickerDone, so two
        // calls each send nothing. Box_12 gets one call and stays lit.
        Scene.Dispatcher.Dispatch(LineEvents.FLICKER_THREE_TIME, Win(0, 6, 20, new[] { 0, 2 }, new[] { 1, 2 }, new[] { 2, 1 }));
        LineView line = Start.Part<LineView>("Line_6");
        LineBoxView first = Start.Part<LineBoxView>("Box_02");
        Start.Part<LineBoxView>("Box_12").flickerDone();
        line.flickerDone();
        line.flickerDone();
        first.flickerDone();
        first.flickerDone();
        Assert.Empty(sent);
        Assert.True(Lit("Line_6"));

        // On the third call each sends FLICKER_THREE_TIME_DONE with its own name as data, line
        // first, and turns off.
        line.flickerDone();
        first.flickerDone();
        Assert.Equal(new object[] { "Line_6", "Box_02" }, sent.ConvertAll(e => e.data));
        Assert.False(Lit("Line_6") || Lit("Box_02"));
        Assert.True(Lit("Box_12"));
    }
}
