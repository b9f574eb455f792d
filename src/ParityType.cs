namespace LibLogicalAccess {

/// <summary>
/// The parity of a parity bit over its bit positions: odd or even count of ones, or none (always 0).
/// </summary>
public enum ParityType {
  PT_NONE = 0,
  PT_ODD = 1,
  PT_EVEN = 2
}

}
