/*
 * Holds one child's age; the copy constructor duplicates it from another instance.
 */
using System;

namespace TalviNex.Hotel;

[Serializable]
public class Child
{
    public short Age { get; set; }

    public Child()
    {


    }

    public Child(Child ObjChild)
    {
        Age = ObjChild.Age;
    }



}
