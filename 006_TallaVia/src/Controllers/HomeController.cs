/*
 * Minimal controller: Index answers 200 with no body, and Error answers 400.
 */
using Microsoft.AspNetCore.Mvc;
using TallaVia.Services;

namespace TallaVia.Controllers
{
    public class HomeController : Controller
    {
        public IActionResult Index()
        {
            return Ok();
        }

        public IActionResult Error()
        {
            return BadRequest();
        }
    }
}
