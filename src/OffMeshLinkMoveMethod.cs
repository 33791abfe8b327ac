/// <summary>
/// Four ways to cross an off-mesh link; Teleport is value zero, so it is the default.
/// </summary>
public enum OffMeshLinkMoveMethod { Teleport, NormalSpeed, Parabola, Curve }
