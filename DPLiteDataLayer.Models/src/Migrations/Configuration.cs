using System.Data.Entity.Migrations;

using DPLiteDataLayer.Models;

namespace DPLiteDataLayer.Migrations
{
    /// <summary>
    /// Migrations configuration for <see cref="DPContext"/>. No explicit migration exists, so the
    /// schema follows the model through automatic migrations.
    /// </summary>
    internal sealed class Configuration : DbMigrationsConfiguration<DPContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = true;
        }
    }
}
