/// <summary>
/// Three-valued enum: EaseInAndOut, Linear and Custom, numbered zero to two.
/// </summary>
public enum CPC_ECurveType {
  EaseInAndOut,
  Linear,
  Custom
}
