namespace TalviNex.SabreModel_
{
}
