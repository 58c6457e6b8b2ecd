/*
 * Profile relations with explicit values 0 to 11; Spouse (7) is separate from Husband (3), and
 * Self is 5.
 */
namespace TalviNex
{
    public enum QIC_En_Profile_Relation
    {
        Brother = 0,
        Dependent=1,
        Employee=2,
        Husband=3,
        Parants=4,
        Self=5,
        Sister=6,
        Spouse=7,
        Son=8,
        Daughter=9,
        Relative=10,
        Others=11
    }
}
