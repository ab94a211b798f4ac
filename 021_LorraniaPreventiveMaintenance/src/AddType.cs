/// <summary>
/// Defines three choices as one enum type: Add, Replace and Skip.
/// </summary>
public enum AddType {Add, Replace, Skip}
