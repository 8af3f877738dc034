namespace ForexSimulatorMT5.model;
/// <summary>
/// Lower numbers mean higher impact, so sorting ascending puts HIGH first.
/// </summary>
public enum IMPACT {  HIGH = 1, MEDIUM = 2, LOW = 3, NON_ECONOMIC = 4 }
