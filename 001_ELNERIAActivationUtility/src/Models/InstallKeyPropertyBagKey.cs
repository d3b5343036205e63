namespace ELNERIA.ActivationUtility.Models
{
    /// <summary>
    /// Names of the values sent to the licence server with a key.
    /// </summary>
    public enum InstallKeyPropertyBagKey
    {
        ActivatorVersion,
        Solidworks,
        PdmVersion,
        PdmDbId,
        VaultName
    }
}
