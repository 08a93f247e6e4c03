/// <summary>
/// Two-valued enum with members Continue and Stop, numbered zero and one.
/// </summary>
public enum CPC_EAfterLoop {
	Continue,
	Stop
}
