-- BLG starting data for till '1': settings, operator 1 (password 1234), price list with a package and a ticket, payments, partner, client, ZAK counter, invoices.
SET search_path = dbo, public;
INSERT INTO db_config (conf_broj_blagajne, conf_grupa, conf_podgrupa, conf_sort, conf_varijabla, conf_opis) VALUES
 ('1', 'psystem', 'godina', 1, 'WorkYear', to_char(CURRENT_DATE, 'YYYY')),
 ('1', 'pfiskal', 'oib', 1, 'FiskOib', '12345678903'),
 ('1', 'pfiskal', 'prostor', 2, 'FiskOznPros', 'POSL1'),
 ('1', 'pkorisnik', 'naslov', 1, 'RedJedan', 'WELLEBEX d.o.o.'),
 ('1', 'pkorisnik', 'naslov', 2, 'RedDva', 'Vodeni park Wellebex'),
 ('1', 'pkorisnik', 'naslov', 3, 'RedTri', 'Obala 1, 21000 Split'),
 ('1', 'pkorisnik', 'naslov', 4, 'RedCetiri', 'OIB: 12345678903'),
 ('1', 'pkorisnik', 'naslov', 5, 'RedPet', 'Tel: 021 123 456'),
 ('1', 'pkorisnik', 'naslov', 6, 'Footer', 'Hvala na posjeti!'),
 ('1', 'ppos_printer', 'printer', 1, 'szPrintSer', 'PDF');
INSERT INTO operateri VALUES (1, '1', '1234', 'Ivan Horvat', 'A', '12345678903');
INSERT INTO klijenti_par VALUES ('100', '1', 'Ana', 'Kovač', '1001', '01', 'FIZ', '98765432106', '12345');
INSERT INTO komunikacije VALUES ('1', 'Blagajna 1 Bazen');
INSERT INTO partneri VALUES ('1001', 'Partner d.o.o.', 'Partner', 'P', '12345678903', 'Ulica 1', '21000', 'Split', '1', '1');
INSERT INTO cjenici (sifra_blagajne, sifra_cjenika, aktivna, jedinica_mjere, sifra_robe, plu, roba, roba_duzi_naziv, sif_gr, ima_normativ,
 tip_racuna, prodajna, cijena_popusta, posto_poreza)
SELECT '1', '1', 1, 'kom', sif, sif, naziv, naziv, gr, ima, tip, cij, cij, por FROM (VALUES
 ('101', 'Kava', 'PIC', 'NE', '', 2.00, 25), ('102', 'Sok 0,25', 'PIC', 'NE', '', 3.50, 25), ('103', 'Sendvič', 'HRA', 'NE', '', 5.00, 13),
 ('200', 'Paket obitelj', 'PAK', 'DA', '', 25.00, 25), ('300', 'Ulaznica dnevna', 'ULZ', 'NE', 'BC', 15.00, 25)) v(sif, naziv, gr, ima, tip, cij, por);
INSERT INTO paketni_art VALUES ('1', '1', '200', 'DA', '2000-01-01', '1900-01-01');
INSERT INTO paketni_art_sast (id_paketni_art, sifra_blagajne, sifra, naziv, kolicina, cijena) VALUES
 ('1', '1', '300', 'Ulaznica dnevna', 2, 10.00), ('1', '1', '102', 'Sok 0,25', 2, 2.50);
INSERT INTO vrste_dokumenta (sifra, sifra_blagajne, opis, dozvoljen_tob, text_za_ispis, broj_kopija, obvezan_partner, obvezan_klient, aktivan) VALUES
 ('001', '1', 'Račun', 'NE', 'RAČUN', 1, 'NE', 'NE', 1), ('002', '1', 'R1 račun', 'NE', 'R1 RAČUN', 2, 'DA', 'NE', 1);
INSERT INTO nacini_placanja (sifra_nacina_placanja, sifra_blagajne, opis, tip_kupca, sifra_vrste_poreza, oporezivo, sifra_fiskal, opis_fiskal, aktivan) VALUES
 ('GOT', '1', 'Gotovina', 'F', 'POR', '1', 'G', 'Gotovina', 1), ('KAR', '1', 'Kartice', 'F', 'POR', '1', 'K', 'Kartice', 1);
INSERT INTO dozvoljeni_np_vd VALUES ('1', '001', 'GOT'), ('1', '001', 'KAR'), ('1', '002', 'GOT');
INSERT INTO brojac_dokumenata (sifra_blagajne, sifra_brojcanika, tekuca_godina, broj_dokumenta, opis, veza, sifra_operatera, promjenjivost, aktivan)
 VALUES ('1', 'ZAK', to_char(CURRENT_DATE, 'YY'), 1, 'Konačan obračun', 'System', '1', 1, 1);
INSERT INTO fakt_wait (datum_promjene, broj_ulaza, broj_ulaza_org, sifra_partnera, naziv_partnera, tip_obracuna_auto, period_text, datum_next_auto,
 vri_maloprodaje, sifra_operatera, opis_operatera, status, sifra_blagajne)
SELECT CURRENT_DATE + dan, bu, 'F0000001', '1001', 'Partner d.o.o.', 'M', 'Mjesečno', CURRENT_DATE + dan + 30, izn, '1', 'Ivan Horvat', st, '1' FROM (VALUES
 (-2, 'F0000011', 120.00, 'A'), (-5, 'F0000010', 80.50, 'A'), (3, 'F0000012', 99.00, 'A'), (-1, 'F0000009', 45.00, '@'), (-3, 'F0000008', 60.00, 'N'))
 v(dan, bu, izn, st);
