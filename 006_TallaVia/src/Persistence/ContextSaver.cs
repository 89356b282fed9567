using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace TallaVia.Persistence
{
  /// <summary>
  /// Middleware to store databse changes after each request.
  /// </summary>
  public class ContextSaver
	{
    private readonly RequestDelegate _next;

    /// <summary>
    /// Initializes a new instance of the <see cref="ContextSaver"/> class.
    /// </summary>
    /// <param name="next">The next Middleware in the request pipeline.</param>
    public ContextSaver(RequestDelegate next)
		{			
      _next = next ?? throw new ArgumentNullException(nameof(next));
    }

    /// <summary>
    /// Calls the next Middleware in the pipeline and saves changes to the database.
    /// </summary>
    /// <param name="httpContext">The http context.</param>
    /// <param name="context">The database context.</param>
    /// <returns></returns>
		public async Task Invoke(HttpContext httpContext, Context.SqlLiteContext context)
		{
      // Changes are saved only after the rest of the pipeline has finished; an exception from a
      // later middleware skips the save, so nothing queued in that request is written.
      await _next.Invoke(httpContext);
      
      var changes = await context.SaveChangesAsync();
		}
	}
}
