/// <summary>
/// Enums shared across the game; NULL, at value 0, is what an unset PropType field holds.
/// </summary>
public enum PropType {
	NULL, Missile, Shield, Wave, Spike, Ice, Mine, Claw, SeekMissile, SolidDoor, TimeStop, SpeedBallBig, SpeedBallSmall
}

/// <summary>
/// Red is 0 and Blue 1, the indices into PitchInfo.solidDoors.
/// </summary>
public enum TeamColor { Red, Blue }

public enum GameType { Normal, ShotBallsMatch }

public enum MoveDirection { Camera, Car }

/// <summary>
/// In the order of GameWinView.uiStateSpriteName.
/// </summary>
public enum GameStateEvent {
	Count1, Count2, Count3, FirstTouch, Kill, DoubleKill, TripleKill, PentaKill, UltraKill, Godlike, Ace, Goal, Go
}
