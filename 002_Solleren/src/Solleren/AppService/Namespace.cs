// Imported by APIDummyServer.DispatchWarUnit-SetWarCards.cs, which uses nothing from them: declared
// so that the using lines resolve.
namespace Solleren.AppService.Calendar.Entity
{
}

namespace Solleren.AppService.Cost.Entity
{
}

namespace Solleren.AppService.Facebook
{
}

namespace Solleren.AppService.Invitation.Entity
{
}

namespace Solleren.AppService.MallCost.Entity
{
}

namespace Solleren.AppService.Notice.Entity
{
}

namespace Solleren.AppService.Post
{
}
