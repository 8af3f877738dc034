/*
 * Declares a two-value result enum; OK is zero, the default value.
 */
namespace ForexSimulatorMT5.io;
public enum DOWNLOAD_RESULT { OK, NO_NEW_DATA }
