namespace TalviNex.SabreModel
{
}
