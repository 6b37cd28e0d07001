// ReSharper disable InconsistentNaming

/// <summary>
/// This enum defines levels of permissions for operations performed in the system.
/// </summary>
public enum AccessLevel
{
    /// <summary>
    /// Has read-only access to data. The access level most appropriate to common users. Minimal privileges.
    /// </summary>
    ReadOnly,

    /// <summary>
    /// Has permissions to modify data. The access level most appropriate to computation engineers and managers. 
    /// </summary>
    Operator,

    /// <summary>
    /// Has permissions to view and modify system parameters, including security. The access level most appropriate to system administrators. Maximal privileges.
    /// </summary>
    Administrator,

    /// <summary>
    /// Indicates that it is not necessary to provide access rights for operations {for development and testing purposes only}.
    /// </summary>
    SecurityDisabled
}
