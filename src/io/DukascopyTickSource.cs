namespace ForexSimulatorMT5.io
{
}
