// Stand-in for the Control Freak coordinate systems (TouchCoordSys): drag deltas are in screen pixels.
public enum TouchCoordSys {
	Pixel
}
