namespace LibLogicalAccess {

/// <summary>
/// FASC-N person/organization association category (POA), as the FASC-N standard numbers it.
/// </summary>
public enum FASCNPOAssociationCategory {
  POA_EMPLOYEE = 1,
  POA_CIVIL = 2,
  POA_EXECUTIVE_STAFF = 3,
  POA_UNIFORMED_SERVICE = 4,
  POA_CONTRACTOR = 5,
  POA_ORGANIZATIONAL_AFFILIATE = 6,
  POA_ORGANIZATIONAL_BENEFICIARY = 7
}

}
