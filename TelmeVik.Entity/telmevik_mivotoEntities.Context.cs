/*
 * Entity Framework context exposing one DbSet per entity class for querying and saving rows.
 */
namespace TelmeVik.Entity
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class telmevik_mivotoEntities : DbContext
    {
        /// <summary>
        /// Looks up the connection string telmevik_mivotoEntities in the application configuration.
        /// </summary>
        public telmevik_mivotoEntities()
            : base("name=telmevik_mivotoEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing blocks Code First model building, so the mapping must come from the model
            // that connection string names.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<mivoto_City> mivoto_City { get; set; }
        public DbSet<mivoto_review> mivoto_review { get; set; }
        public DbSet<mivoto_room> mivoto_room { get; set; }
        public DbSet<mivoto_roomInfo> mivoto_roomInfo { get; set; }
        public DbSet<mivoto_Type> mivoto_Type { get; set; }
        public DbSet<mivoto_User> mivoto_User { get; set; }
        public DbSet<mivoto_Alarm> mivoto_Alarm { get; set; }
    }
}
