// Example: moves to each well selected for recording, lowers the electrodes to the oocyte,
// records for 5 s and moves on; at the end the carrier goes to its park position.
for (var i = 0; i < Robo2.SelectedWells.Count; i++) {
    Robo2.MoveToWell(Robo2.SelectedWells[i]);
    Robo2.ZMoveToOocyte();
    Robo2.StartRecording();
    Robo2.Wait(5);
    Robo2.StopRecording();
    Robo2.ZMoveToLiquid();
}
Robo2.MoveToParkPos();
