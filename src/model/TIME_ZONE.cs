namespace ForexSimulatorMT5.model;
/// <summary>
/// OTHER stands for any zone besides the two named ones.
/// </summary>
public enum TIME_ZONE { GMT, NEW_YORK, OTHER }
