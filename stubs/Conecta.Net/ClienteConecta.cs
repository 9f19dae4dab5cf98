// Stand-in for the card-payment library `Conecta.Net`, which no registry here serves. It is a
// billing service: every charge is declined unless a test's own call approves the next ones
// (`ClienteConecta.AprobarCargos`, internal, visible to the tests alone). No card is ever charged.
namespace Conecta.Net
{
    public class Cargo
    {
        public string Id { get; set; }
        public string Estado { get; set; }
        public string Mensaje { get; set; }
        public decimal Monto { get; set; }
    }

    public class ClienteConecta
    {
        static bool aprobar;
        readonly string llave;

        public ClienteConecta(string llave)
        {
            this.llave = llave;
        }

        internal static void AprobarCargos(bool valor) => aprobar = valor;

        /// <summary>
        /// Charges `monto` to the card; the result's Estado is "paid" or "declined" with its Mensaje.
        /// </summary>
        public Task<Cargo> CrearCargoAsync(decimal monto, string tarjeta, string titular, string mes, string anio, string cvc, string email, string descripcion)
        {
            var cargo = new Cargo { Id = "ord_" + Guid.NewGuid().ToString("N"), Monto = monto };
            if (string.IsNullOrEmpty(llave))
            {
                cargo.Estado = "declined";
                cargo.Mensaje = "Llave de acceso no válida";
            }
            else if (!aprobar)
            {
                cargo.Estado = "declined";
                cargo.Mensaje = "La tarjeta fue declinada por el banco emisor";
            }
            else
            {
                cargo.Estado = "paid";
            }
            return Task.FromResult(cargo);
        }
    }
}
