/*
 * Holds a class with no members beyond an empty public constructor.
 */
namespace LibLogicalAccess {
public class lla_std_types {
  public lla_std_types() {
  }
}

}
