/*
 * Declares an empty public class with no members in the admin models namespace.
 */
namespace ZendeFen.Areas.Admin.Models;

public class Class1
{
}
