// Stand-in for the Control Freak virtual stick (TouchStick): the callers only fetch it.
public class TouchStick {
}
