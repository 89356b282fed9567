using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using TallaVia.ViewModels;

namespace TallaVia.Filters
{
    /// <summary>
    /// Answers a failed API call with 400 and an <see cref="ApiResult"/> that holds the error text.
    /// </summary>
    public class ApiExceptionFilter : ExceptionFilterAttribute
    {
        // ERROR_EXTENDED_ERROR, the code HDMaster gives a failed deploy call.
        private const uint ErrorCode = 1208;

        public override void OnException(ExceptionContext context)
        {
            context.HttpContext.RequestServices.GetRequiredService<ILogger<ApiExceptionFilter>>()
                .LogError(context.Exception, "API call {Path} failed", context.HttpContext.Request.Path);
            context.Result = new BadRequestObjectResult(new ApiResult { StatusCode = ErrorCode, StatusCodeText = context.Exception.Message });
            context.ExceptionHandled = true;
        }
    }
}
