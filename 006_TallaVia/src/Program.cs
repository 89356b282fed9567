/*
 * Builds and runs the web service. It registers a SQLite context, the unit of work and per-request
 * services, and creates the database schema if it is missing. It then adds the error handler, the
 * ContextSaver middleware and the default controller route.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using TallaVia.Context;
using TallaVia.Options;
using TallaVia.Persistence;
using TallaVia.Services;

namespace TallaVia
{
    /// <summary>
    /// Starts the deploy gateway web service.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);

            builder.Services.AddDbContext<SqlLiteContext>((services, options) =>
                options.UseSqlite(services.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
            // AddDbContext registers the context per request scope, so the unit of work and the
            // services resolved in one request share one context.
            builder.Services.AddScoped<IUnitOfWork, UnitOfWork>();
            builder.Services.AddScoped<PackageStore>();
            builder.Services.AddScoped<JobStore>();
            builder.Services.AddScoped<History>();
            builder.Services.AddScoped<ProgressWatcher>();
            builder.Services.AddMemoryCache();
            builder.Services.AddAutoMapper(typeof(Program));
            builder.Services.Configure<DeployOptions>(builder.Configuration.GetSection("Deploy"));
            builder.Services.AddControllers();

            var app = builder.Build();

            // The schema has no migrations; the database is created on the first start.
            using (var scope = app.Services.CreateScope())
            {
                // EnsureCreated builds the schema only when the database doesn't exist; it never
                // alters an existing one, so model changes don't reach an old database.
                scope.ServiceProvider.GetRequiredService<SqlLiteContext>().Database.EnsureCreated();
            }

            app.UseExceptionHandler("/Home/Error");
            app.UseMiddleware<ContextSaver>();
            app.MapControllerRoute("default", "{controller=Home}/{action=Index}/{id?}");

            app.Run();
        }
    }
}
