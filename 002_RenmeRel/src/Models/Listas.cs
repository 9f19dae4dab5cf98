/*
 * Supplies hard-coded node and route tables: two node pick lists and a segment table for selling
 * along routes 2, 3 and 91. Every method builds and returns a fresh list on each call, so callers
 * may sort or change what they get without affecting later calls. GetNodoOrigen and GetNodoDestino
 * give code-name pairs, while GetNodosBuscar gives, for each forward origin-destination pair on a
 * route, the chain of legs the trip covers and the stops on either side of it. Node codes tie the
 * tables together, so a code changed in one list must change in the others.
 */
namespace RenmeRel.Models;

public class Listas
{
    /// <summary>
    /// Returns eight origin nodes, added in ascending code order, which is the order a caller sees
    /// unless it sorts them.
    /// </summary>
    public static List<tbNodo> GetNodoOrigen()
    {
        var lista = new List<tbNodo>();

        lista.Add(new tbNodo() { nCveNod = 1 ,
         cNomNod = "Cordoba"});
        
        lista.Add(new tbNodo() 
        { nCveNod = 10 ,
         cNomNod = "Fortin Pista"});

        lista.Add(new tbNodo() { nCveNod = 17 ,
         cNomNod = "Chocaman"});

        lista.Add(new tbNodo() { nCveNod = 23,
         cNomNod = "Cosco Clinica"});
        
        lista.Add(new tbNodo() { nCveNod = 36,
         cNomNod = "Huatusco"});
        
        lista.Add(new tbNodo() { nCveNod = 39 ,
         cNomNod = "Xalapa"});

        lista.Add(new tbNodo() { nCveNod = 40,
         cNomNod = "Orizaba"});

        // GetNodosBuscar has rows ending at 119 but none starting there.
        lista.Add(new tbNodo() { nCveNod = 119,
         cNomNod = "Tezonapa"});

        return lista;
    }

    /// <summary>
    /// Returns the eight origin nodes plus 118 and 117, ten in all; the first eight match
    /// GetNodoOrigen code for code and name for name, so a renamed node must be renamed in both
    /// lists.
    /// </summary>
    public static List<tbNodo> GetNodoDestino()
    {
        var lista = new List<tbNodo>();

        lista.Add(new tbNodo() { nCveNod = 1 ,
                   cNomNod = "Cordoba"});
                   
        lista.Add(new tbNodo() 
        { nCveNod = 10 ,
         cNomNod = "Fortin Pista"});

        lista.Add(new tbNodo() { nCveNod = 17 ,
         cNomNod = "Chocaman"});

        lista.Add(new tbNodo() { nCveNod = 23,
         cNomNod = "Cosco Clinica"});
        
        lista.Add(new tbNodo() { nCveNod = 36,
         cNomNod = "Huatusco"});
        
        lista.Add(new tbNodo() { nCveNod = 39 ,
         cNomNod = "Xalapa"});

        lista.Add(new tbNodo() { nCveNod = 40,
         cNomNod = "Orizaba"});

        lista.Add(new tbNodo() { nCveNod = 119,
         cNomNod = "Tezonapa"});

        // 118 and 117 are appended after 119, so this list leaves ascending code order at its end;
        // in GetNodosBuscar both appear only on route 91.
        lista.Add(new tbNodo() { nCveNod = 118,
         cNomNod = "Motzorongo"});

        lista.Add(new tbNodo() { nCveNod = 117,
         cNomNod = "Paraiso"});

        return lista;
    }
    
    /// <summary>
    /// Builds the segment table. Each row names an origin nNodOri, a destination nNodDes and a
    /// route nRuta. NodosOrigen and NodosDestino are dot-separated codes that, read position by
    /// position, give the consecutive legs from origin to destination. In every row NodosOrigen
    /// begins with nNodOri, NodosDestino ends with nNodDes, and both strings hold the same number
    /// of codes. PuntosAntes lists the stops before the origin and PuntosDespues the stops after
    /// the destination, with "0" where there are none.
    /// </summary>
    public static List<NodosBuscarVentas> GetNodosBuscar()
    {
        var lista = new List<NodosBuscarVentas>();

        // First route 2 row: a single leg from 1 to 10, so each leg string holds one code,
        // PuntosAntes is "0" because nothing precedes 1, and PuntosDespues lists the stops beyond
        // 10.
        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 1 ,
         nNodDes = 10,
         NodosOrigen = "1",
         NodosDestino = "10",
         nRuta = 2,
         PuntosAntes = "0",
         PuntosDespues = "17.23.24.36.345.396.39"
            
        });

        // PuntosDespues here includes 24, a code that never appears in any leg string or as
        // nNodOri or nNodDes; it occurs only in the PuntosDespues of rows that end at 10 or 17.
        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 1 ,
         nNodDes = 17,
         NodosOrigen = "1.10",
         NodosDestino = "10.17",
         nRuta = 2,
         PuntosAntes = "0",
         PuntosDespues = "23.24.36.345.396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 1 ,
         nNodDes = 23,
         NodosOrigen = "1.10.17",
         NodosDestino = "10.17.23",
         nRuta = 2,
         PuntosAntes = "0",
         PuntosDespues = "36.345.396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 1 ,
         nNodDes = 36,
         NodosOrigen = "1.10.17.23",
         NodosDestino = "10.17.23.36",
         nRuta = 2,
         PuntosAntes = "0",
         PuntosDespues = "345.396.39"
            
        });

        // 345 and 396 appear here as stops and destinations but are absent from both GetNodoOrigen
        // and GetNodoDestino.
        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 1 ,
         nNodDes = 345,
         NodosOrigen = "1.10.17.23.36",
         NodosDestino = "10.17.23.36.345",
         nRuta = 2,
         PuntosAntes = "0",
         PuntosDespues = "396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 1 ,
         nNodDes = 396,
         NodosOrigen = "1.10.17.23.36.345",
         NodosDestino = "10.17.23.36.345.396",
         nRuta = 2,
         PuntosAntes = "0",
         PuntosDespues = "39"
            
        });

        // Longest route 2 row: seven legs from 1 through 10, 17, 23, 36, 345 and 396 to 39, so
        // both PuntosAntes and PuntosDespues are "0".
        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 1 ,
         nNodDes = 39,
         NodosOrigen = "1.10.17.23.36.345.396",
         NodosDestino = "10.17.23.36.345.396.39",
         nRuta = 2,
         PuntosAntes = "0",
         PuntosDespues = "0"
            
        });

        // Route 91 runs from 1 through 117 and 118 to 119; this row spans all three of its legs,
        // 1→117, 117→118 and 118→119.
        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 1 ,
         nNodDes = 119,
         NodosOrigen = "1.117.118",
         NodosDestino = "117.118.119",
         nRuta = 91,
         PuntosAntes = "0",
         PuntosDespues = "0"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 1 ,
         nNodDes = 118,
         NodosOrigen = "1.117",
         NodosDestino = "117.118",
         nRuta = 91,
         PuntosAntes = "0",
         PuntosDespues = "119"
            
        });

        // Single-leg route 91 row from 1 to 117, with 118 and 119 still ahead in PuntosDespues.
        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 1 ,
         nNodDes = 117,
         NodosOrigen = "1",
         NodosDestino = "117",
         nRuta = 91,
         PuntosAntes = "0",
         PuntosDespues = "118.119"
            
        });

        // Rows with origin 10 start here. PuntosAntes now holds "1", the one stop before 10 on
        // route 2, and each later origin adds its predecessor: rows from 17 carry "1.10" and rows
        // from 23 carry "1.10.17".
        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 10 ,
         nNodDes = 17,
         NodosOrigen = "10",
         NodosDestino = "17",
         nRuta = 2,
         PuntosAntes = "1",
         PuntosDespues = "23.24.36.345.396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 10 ,
         nNodDes = 23,
         NodosOrigen = "10.17",
         NodosDestino = "17.23",
         nRuta = 2,
         PuntosAntes = "1",
         PuntosDespues = "36.345.396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 10 ,
         nNodDes = 36,
         NodosOrigen = "10.17.23",
         NodosDestino = "17.23.36",
         nRuta = 2,
         PuntosAntes = "1",
         PuntosDespues = "345.396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 10 ,
         nNodDes = 345,
         NodosOrigen = "10.17.23.36",
         NodosDestino = "17.23.36.345",
         nRuta = 2,
         PuntosAntes = "1",
         PuntosDespues = "396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 10 ,
         nNodDes = 396,
         NodosOrigen = "10.17.23.36.345",
         NodosDestino = "17.23.36.345.396",
         nRuta = 2,
         PuntosAntes = "1",
         PuntosDespues = "39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 10 ,
         nNodDes = 39,
         NodosOrigen = "10.17.23.36.345.396",
         NodosDestino = "17.23.36.345.396.39",
         nRuta = 2,
         PuntosAntes = "1",
         PuntosDespues = "0"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 17 ,
         nNodDes = 23,
         NodosOrigen = "17",
         NodosDestino = "23",
         nRuta = 2,
         PuntosAntes = "1.10",
         PuntosDespues = "36.345.396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 17 ,
         nNodDes = 36,
         NodosOrigen = "17.23",
         NodosDestino = "23.36",
         nRuta = 2,
         PuntosAntes = "1.10",
         PuntosDespues = "345.396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 17 ,
         nNodDes = 345,
         NodosOrigen = "17.23.36",
         NodosDestino = "23.36.345",
         nRuta = 2,
         PuntosAntes = "1.10",
         PuntosDespues = "396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 17 ,
         nNodDes = 396,
         NodosOrigen = "17.23.36.345",
         NodosDestino = "23.36.345.396",
         nRuta = 2,
         PuntosAntes = "1.10",
         PuntosDespues = "39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 17 ,
         nNodDes = 39,
         NodosOrigen = "17.23.36.345.396",
         NodosDestino = "23.36.345.396.39",
         nRuta = 2,
         PuntosAntes = "1.10",
         PuntosDespues = "0"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 23 ,
         nNodDes = 36,
         NodosOrigen = "23",
         NodosDestino = "36",
         nRuta = 2,
         PuntosAntes = "1.10.17",
         PuntosDespues = "345.396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 23 ,
         nNodDes = 345,
         NodosOrigen = "23.36",
         NodosDestino = "36.345",
         nRuta = 2,
         PuntosAntes = "1.10.17",
         PuntosDespues = "396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 23 ,
         nNodDes = 396,
         NodosOrigen = "23.36.345",
         NodosDestino = "36.345.396",
         nRuta = 2,
         PuntosAntes = "1.10.17",
         PuntosDespues = "39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 23 ,
         nNodDes = 39,
         NodosOrigen = "23.36.345.396",
         NodosDestino = "36.345.396.39",
         nRuta = 2,
         PuntosAntes = "1.10.17",
         PuntosDespues = "0"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 36 ,
         nNodDes = 345,
         NodosOrigen = "36",
         NodosDestino = "345",
         nRuta = 2,
         PuntosAntes = "1.10.17.23",
         PuntosDespues = "396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 36 ,
         nNodDes = 396,
         NodosOrigen = "36.345",
         NodosDestino = "345.396",
         nRuta = 2,
         PuntosAntes = "1.10.17.23",
         PuntosDespues = "39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 36 ,
         nNodDes = 39,
         NodosOrigen = "36.345.396",
         NodosDestino = "345.396.39",
         nRuta = 2,
         PuntosAntes = "1.10.17.23",
         PuntosDespues = "0"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 345 ,
         nNodDes = 396,
         NodosOrigen = "345",
         NodosDestino = "396",
         nRuta = 2,
         PuntosAntes = "1.10.17.23.36",
         PuntosDespues = "39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 345 ,
         nNodDes = 39,
         NodosOrigen = "345.396",
         NodosDestino = "396.39",
         nRuta = 2,
         PuntosAntes = "1.10.17.23.36",
         PuntosDespues = "0"
            
        });

        // Last route 2 row: one leg 396→39 with the six earlier stops in PuntosAntes. Route 2 thus
        // has exactly one row for each forward pair of its eight stops, 28 rows in all.
        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 396 ,
         nNodDes = 39,
         NodosOrigen = "396",
         NodosDestino = "39",
         nRuta = 2,
         PuntosAntes = "1.10.17.23.36.345",
         PuntosDespues = "0"
            
        });

        // Route 3 rows begin here. They follow the same chain as route 2 but start at 40 instead
        // of 1, so 40 is the first stop and its rows carry "0" in PuntosAntes.
        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 40 ,
         nNodDes = 10,
         NodosOrigen = "40",
         NodosDestino = "10",
         nRuta = 3,
         PuntosAntes = "0",
         PuntosDespues = "17.23.24.36.345.396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 40 ,
         nNodDes = 17,
         NodosOrigen = "40.10",
         NodosDestino = "10.17",
         nRuta = 3,
         PuntosAntes = "0",
         PuntosDespues = "23.24.36.345.396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 40 ,
         nNodDes = 23,
         NodosOrigen = "40.10.17",
         NodosDestino = "10.17.23",
         nRuta = 3,
         PuntosAntes = "0",
         PuntosDespues = "36.345.396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 40 ,
         nNodDes = 36,
         NodosOrigen = "40.10.17.23",
         NodosDestino = "10.17.23.36",
         nRuta = 3,
         PuntosAntes = "0",
         PuntosDespues = "345.396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 40 ,
         nNodDes = 345,
         NodosOrigen = "40.10.17.23.36",
         NodosDestino = "10.17.23.36.345",
         nRuta = 3,
         PuntosAntes = "0",
         PuntosDespues = "396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 40 ,
         nNodDes = 396,
         NodosOrigen = "40.10.17.23.36.345",
         NodosDestino = "10.17.23.36.345.396",
         nRuta = 3,
         PuntosAntes = "0",
         PuntosDespues = "39" });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 40 ,
         nNodDes = 39,
         NodosOrigen = "40.10.17.23.36.345.396",
         NodosDestino = "10.17.23.36.345.396.39",
         nRuta = 3,
         PuntosAntes = "0",
         PuntosDespues = "0" });

        // From here route 3 repeats every route 2 pair whose origin is 10 or later, with the same
        // leg strings and the same PuntosDespues. Only nRuta and PuntosAntes differ, holding
        // chains that start at "40" instead of "1". A lookup by nNodOri and nNodDes alone
        // therefore finds two rows for these pairs, one per route, and needs nRuta to pick the
        // right one.
        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 10 ,
         nNodDes = 17,
         NodosOrigen = "10",
         NodosDestino = "17",
         nRuta = 3,
         PuntosAntes = "40",
         PuntosDespues = "23.24.36.345.396.39" });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 10 ,
         nNodDes = 23,
         NodosOrigen = "10.17",
         NodosDestino = "17.23",
         nRuta = 3,
         PuntosAntes = "40",
         PuntosDespues = "36.345.396.39" });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 10 ,
         nNodDes = 36,
         NodosOrigen = "10.17.23",
         NodosDestino = "17.23.36",
         nRuta = 3,
         PuntosAntes = "40",
         PuntosDespues = "345.396.39" });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 10 ,
         nNodDes = 345,
         NodosOrigen = "10.17.23.36",
         NodosDestino = "17.23.36.345",
         nRuta = 3,
         PuntosAntes = "40",
         PuntosDespues = "396.39" });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 10 ,
         nNodDes = 396,
         NodosOrigen = "10.17.23.36.345",
         NodosDestino = "17.23.36.345.396",
         nRuta = 3,
         PuntosAntes = "40",
         PuntosDespues = "39" });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 10 ,
         nNodDes = 39,
         NodosOrigen = "10.17.23.36.345.396",
         NodosDestino = "17.23.36.345.396.39",
         nRuta = 3,
         PuntosAntes = "40",
         PuntosDespues = "0" });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 17 ,
         nNodDes = 23,
         NodosOrigen = "17",
         NodosDestino = "23",
         nRuta = 3,
         PuntosAntes = "40.10",
         PuntosDespues = "36.345.396.39" });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 17 ,
         nNodDes = 36,
         NodosOrigen = "17.23",
         NodosDestino = "23.36",
         nRuta = 3,
         PuntosAntes = "40.10",
         PuntosDespues = "345.396.39" });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 17 ,
         nNodDes = 345,
         NodosOrigen = "17.23.36",
         NodosDestino = "23.36.345",
         nRuta = 3,
         PuntosAntes = "40.10",
         PuntosDespues = "396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 17 ,
         nNodDes = 396,
         NodosOrigen = "17.23.36.345",
         NodosDestino = "23.36.345.396",
         nRuta = 3,
         PuntosAntes = "40.10",
         PuntosDespues = "39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 17 ,
         nNodDes = 39,
         NodosOrigen = "17.23.36.345.396",
         NodosDestino = "23.36.345.396.39",
         nRuta = 3,
         PuntosAntes = "40.10",
         PuntosDespues = "0"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 23 ,
         nNodDes = 36,
         NodosOrigen = "23",
         NodosDestino = "36",
         nRuta = 3,
         PuntosAntes = "40.10.17",
         PuntosDespues = "345.396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 23 ,
         nNodDes = 345,
         NodosOrigen = "23.36",
         NodosDestino = "36.345",
         nRuta = 3,
         PuntosAntes = "40.10.17",
         PuntosDespues = "396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 23 ,
         nNodDes = 396,
         NodosOrigen = "23.36.345",
         NodosDestino = "36.345.396",
         nRuta = 3,
         PuntosAntes = "40.10.17",
         PuntosDespues = "39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 23 ,
         nNodDes = 39,
         NodosOrigen = "23.36.345.396",
         NodosDestino = "36.345.396.39",
         nRuta = 3,
         PuntosAntes = "40.10.17",
         PuntosDespues = "0"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 36 ,
         nNodDes = 345,
         NodosOrigen = "36",
         NodosDestino = "345",
         nRuta = 3,
         PuntosAntes = "40.10.17.23",
         PuntosDespues = "396.39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 36 ,
         nNodDes = 396,
         NodosOrigen = "36.345",
         NodosDestino = "345.396",
         nRuta = 3,
         PuntosAntes = "40.10.17.23",
         PuntosDespues = "39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 36 ,
         nNodDes = 39,
         NodosOrigen = "36.345.396",
         NodosDestino = "345.396.39",
         nRuta = 3,
         PuntosAntes = "40.10.17.23",
         PuntosDespues = "0"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 345 ,
         nNodDes = 396,
         NodosOrigen = "345",
         NodosDestino = "396",
         nRuta = 3,
         PuntosAntes = "40.10.17.23.36",
         PuntosDespues = "39"
            
        });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 345 ,
         nNodDes = 39,
         NodosOrigen = "345.396",
         NodosDestino = "396.39",
         nRuta = 3,
         PuntosAntes = "40.10.17.23.36",
         PuntosDespues = "0"
        });

        // Last route 3 row; route 3, like route 2, has 28 rows, one for each forward pair of its
        // eight stops.
        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 396 ,
         nNodDes = 39,
         NodosOrigen = "396",
         NodosDestino = "39",
         nRuta = 3,
         PuntosAntes = "40.10.17.23.36.345",
         PuntosDespues = "0"
        });
        

        // Route 91 rows for origins after 1. This is the only row whose PuntosAntes runs from the
        // nearest stop back ("117.1"); all other multi-stop PuntosAntes values run from the route
        // start forward, as "1.10" does.
        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 118 ,
         nNodDes = 119,
         NodosOrigen = "118",
         NodosDestino = "119",
         nRuta = 91,
         PuntosAntes = "117.1",
         PuntosDespues = "0" });

        // 117→118 is one leg with 1 before it and 119 after it; together with the rows from 1 and
        // the 118→119 and 117→119 rows, route 91 covers all six forward pairs of its four stops.
        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 117 ,
         nNodDes = 118,
         NodosOrigen = "117",
         NodosDestino = "118",
         nRuta = 91,
         PuntosAntes = "1",
         PuntosDespues = "119" });

        lista.Add(new NodosBuscarVentas() 
        { nNodOri = 117 ,
         nNodDes = 119,
         NodosOrigen = "117.118",
         NodosDestino = "118.119",
         nRuta = 91,
         PuntosAntes = "1",
         PuntosDespues = "0" });

        // No row has 1 or 40 as destination, and none has 39 or 119 as origin, so every row runs
        // forward along its route.
        return lista;
    }
}
