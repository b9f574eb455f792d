namespace LibLogicalAccess {

/// <summary>
/// FASC-N organizational category (OC), as the FASC-N standard numbers it.
/// </summary>
public enum FASCNOrganizationalCategory {
  OC_FEDERAL_GOVERNMENT_AGENCY = 1,
  OC_STATE_GOVERNMENT_AGENCY = 2,
  OC_COMMERCIAL_ENTERPRISE = 3,
  OC_FOREIGN_GOVERNMENT = 4
}

}
