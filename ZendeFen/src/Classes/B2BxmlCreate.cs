namespace ZendeFen.Classes
{
    /// <summary>The B2B XML of a service's booking page (empty until the booking is made).</summary>
    public class B2BxmlCreate
    {
        public string Service { get; set; }
        public string Xml { get; set; }

        public B2BxmlCreate(string Service, string Xml)
        {
            this.Service = Service;
            this.Xml = Xml;
        }
    }
}
