namespace TalviNex
{
}
