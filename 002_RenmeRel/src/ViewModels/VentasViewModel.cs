/*
 * Holds the origin and destination chosen for a sale and builds the node lists the user picks
 * from. CargaOrigen takes the origins from Listas. CargaDestino takes all destination nodes,
 * removes the chosen origin, and then narrows them to a fixed set of reachable codes for that
 * origin. The selected properties only wrap public fields and raise no change notifications.
 */
using System.Linq;
using RenmeRel.Models;

namespace RenmeRel.ViewModels
{
    public class VentasViewModel
    {
        public tbNodo selectedorigen;
        public tbNodo selectedOrigen 
        {
            get { return selectedorigen; }
            set{ selectedorigen = value; }
        }

        public tbNodo selecteddestino;
        public tbNodo selectedDestino
        {
            get { return selecteddestino; }
            set { selecteddestino = value; }
        }

        public List<tbNodo> ListNodosOrigen { get; set; }
        public List<tbNodo> listNodosDestino;
        public List<tbNodo> ListNodosDestino
        {
            get { return listNodosDestino; }
            set 
            {
                listNodosDestino = value;
            }
        }

        /// <summary>
        /// Intermediate list: every destination node except the current origin, before the
        /// per-origin route filter is applied.
        /// </summary>
        public List<tbNodo> ListNodosDestinoTemp { get; set; }

        /// <summary>
        /// The lists start empty, so CargaDestino returns an empty list rather than null if its
        /// first call matches no case.
        /// </summary>
        public VentasViewModel() 
        {
            ListNodosOrigen = new List<tbNodo>();
            ListNodosDestino = new List<tbNodo>();
            ListNodosDestinoTemp = new List<tbNodo>();

            selectedOrigen = null;
            selectedDestino = null;
        }
        public List<tbNodo> CargaOrigen()
        {
            ListNodosOrigen = Listas.GetNodoOrigen();
            return ListNodosOrigen;
        }

        /// <summary>
        /// Example: nIdOrigen 17 returns only nodes 1, 39 and 40, and only those that appear in
        /// Listas' destination list.
        /// </summary>
        public List<tbNodo> CargaDestino(int nIdOrigen)
        {
           
            List<tbNodo> listaNodos = Listas.GetNodoDestino();

            // Removing the origin first keeps a node from ever being offered as its own
            // destination.
            ListNodosDestinoTemp = listaNodos.Where(x => x.nCveNod != nIdOrigen).ToList();

            // If nothing is left, or the origin is not one of the listed cases (for example 117 or
            // 118), ListNodosDestino is not reassigned. The method then returns whatever the
            // previous call left in it.
            if (ListNodosDestinoTemp.Count > 0)
            {
                if (nIdOrigen == 1)
                {
                    // Origin 1 also reaches 117, 118 and 119. Those codes switch
                    // CargarApi.CargaCorridas to the alternate price file.
                    ListNodosDestino = ListNodosDestinoTemp.FindAll(d => d.nCveNod == 10 || d.nCveNod == 17 || d.nCveNod == 23 || d.nCveNod == 36 || d.nCveNod == 39  || d.nCveNod == 119 || d.nCveNod == 118 || d.nCveNod == 117);
                
                }
                else if (nIdOrigen == 10)
                {
                    ListNodosDestino = ListNodosDestinoTemp.FindAll(d => d.nCveNod == 1 || d.nCveNod == 36 || d.nCveNod == 39 || d.nCveNod == 40);
                }
                else if (nIdOrigen == 17)
                {
                    ListNodosDestino = ListNodosDestinoTemp.FindAll(d =>  d.nCveNod == 1 || d.nCveNod == 39 || d.nCveNod == 40);
                }
                else if (nIdOrigen == 23)
                {
                    ListNodosDestino = ListNodosDestinoTemp.FindAll(d => d.nCveNod == 1 || d.nCveNod == 39 || d.nCveNod == 40);
                }
                else if (nIdOrigen == 36)
                {
                    ListNodosDestino = ListNodosDestinoTemp.FindAll(d => d.nCveNod == 1 || d.nCveNod == 10 || d.nCveNod == 39 || d.nCveNod == 40);
                }
                else if (nIdOrigen == 39)
                {
                    ListNodosDestino = ListNodosDestinoTemp.FindAll(d => d.nCveNod == 1 || d.nCveNod == 10 || d.nCveNod == 17 || d.nCveNod == 23 || d.nCveNod == 36 || d.nCveNod == 40);
                }
                else if (nIdOrigen == 40)
                {
                    ListNodosDestino = ListNodosDestinoTemp.FindAll(d => d.nCveNod == 10 || d.nCveNod == 17 || d.nCveNod == 23 || d.nCveNod == 36 || d.nCveNod == 39);

                }
                else if (nIdOrigen == 119)
                {
                    // From 119 the only destinations are 1, 118 and 117.
                    ListNodosDestino = ListNodosDestinoTemp.FindAll(d => d.nCveNod == 1 || d.nCveNod == 118 || d.nCveNod == 117);
                }
            }

            return ListNodosDestino;
        }
    }
}
