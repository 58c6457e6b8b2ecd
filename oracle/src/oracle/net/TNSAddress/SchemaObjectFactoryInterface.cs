namespace oracle.net.TNSAddress
{
	/// <summary>Makes the schema objects by kind: 0 address, 1 address list, 2 description, 3 description list, 4 service alias.</summary>
	public interface SchemaObjectFactoryInterface
	{
		SchemaObject create(int i);
	}
}
