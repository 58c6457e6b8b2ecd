namespace TalviNex.SabreWebservices
{
}
