namespace oracle.sql
{
    // This class is the default implementation of the CharacterSetFactory
    internal sealed class CharacterSetFactoryDefault : CharacterSetFactoryThin
    {
        /// <summary>
        /// Adds nothing to the thin factory.
        /// </summary>
        internal CharacterSetFactoryDefault() : base()
        {
        }
    }
}
