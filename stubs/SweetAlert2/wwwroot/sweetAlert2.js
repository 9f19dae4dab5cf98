// Stand-in for CurrieTechnologies.Razor.SweetAlert2's script: shows the alert with sweetalert2's
// Swal.fire (options left unset keep Swal's defaults) and answers with the result it gives.
window.sweetAlert2Fire = options =>
    Swal.fire(Object.fromEntries(Object.entries(options).filter(([, valor]) => valor != null)))
        .then(r => ({ isConfirmed: r.isConfirmed, isDenied: r.isDenied, isDismissed: r.isDismissed }));
