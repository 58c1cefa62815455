/*
 * Command to create one user per DTO; the sequence must not be null and is stored as passed,
 * without copying.
 */
using System.Collections.Generic;
using Happy.Application.Creating;
using Happy.DesignByContract;

namespace Happy.Security.Commands.Users.Creating
{
    /// <summary>
    /// 创建用户：每个DTO一个用户。
    /// </summary>
    public sealed class CreateUserCommand : ICreateCommand<CreateUserDto>
    {
        public CreateUserCommand(IEnumerable<CreateUserDto> dtos)
        {
            Check.RequireNotNull(dtos, "dtos");
            Dtos = dtos;
        }

        public IEnumerable<CreateUserDto> Dtos { get; private set; }
    }
}
