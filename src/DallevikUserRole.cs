/*
 * Pairs a site id with a flag for manager rights there.
 */
namespace TaldaFen
{

    public class DallevikUserRole
    {
        public string? SiteId { get; set; }
        public bool IsManager { get; set; }
    }

}
